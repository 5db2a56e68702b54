using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A tab button set up from a data list: the first tab starts on, and its toggle drives both
/// OnTabChange and the m_onObj highlight.
/// </summary>
public class UITabPageBtn : UIPrefab
{
    UITabPageBtnData m_data;
    public Toggle m_toggle;

    public GameObject m_onObj;

    protected override void SetData_Inherit(System.Collections.IList datas, int index) {
        m_data = datas[index] as UITabPageBtnData;

        if (m_toggle) {
            m_toggle.isOn = (index == 0);

            SetObj(m_toggle.isOn);

            // Cleared first so that reusing the button for new data does not stack handlers.
            m_toggle.onValueChanged.RemoveAllListeners();
            m_toggle.onValueChanged.AddListener(OnTabChange);
            m_toggle.onValueChanged.AddListener(SetObj);
        }
    }

    /// <summary>
    /// Empty hook for subclasses to react to the tab turning on or off.
    /// </summary>
    protected virtual void OnTabChange(bool isOn) {
    }

    void SetObj(bool isOn) {
        TT2Helper.SetGameObjectActive(m_onObj, isOn);
    }
}
