/*
 * Wires two NGUI buttons in Start so clicking them shows or hides the assigned title tips.
 */
using UnityEngine;

public class DaldanexTestTitleTips : MonoBehaviour
{
    public DaldanexTitleTips m_titleTips;

    public UIButton m_show;
    public UIButton m_hide;

    void Start()
    {
        UIEventListener.Get(m_show.gameObject).onClick = (x) =>
        {
            m_titleTips.Show();
        };
        UIEventListener.Get(m_hide.gameObject).onClick = (x) =>
        {
            m_titleTips.Hide();
        };
    }
}
