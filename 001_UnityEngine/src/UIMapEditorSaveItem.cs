/*
 * Displays one map editor save result: a right or wrong icon sprite chosen by state, plus the
 * given message text. Its event hooks are empty.
 */
using csproto;
using UnityEngine;

/// <summary>
/// 地图编辑器保存信息
/// </summary>
public class UIMapEditorSaveItem : MonoBehaviour
{
    public UISprite m_state;
    public DaldanexLabel m_message;
    #region Unity回调

    void Awake()
    {

        SystemAddEvents();
    }

    void Start()
    {

        UIEvents();
    }

    void OnDestroy()
    {
        SystemDetachEvents();
    }


    #endregion

    #region 界面事件处理
    //UI事件
    private void UIEvents()
    {
    }
    #endregion

    #region 事件处理

    private void SystemAddEvents()
    {

    }

    private void SystemDetachEvents()
    {

    }



    #endregion
    /// <summary>
    /// true picks the right icon and false the wrong one; tips is shown exactly as passed.
    /// </summary>
    public void SetInfo(bool state, string tips)
    {
        if (state)
        {
            m_state.spriteName = "common_icon_right";
        }
        else
        {
            m_state.spriteName = "common_icon_wrong";
        }
        m_message.Text = tips;
    }
}
