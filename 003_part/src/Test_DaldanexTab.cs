/*
 * Test script that sets onCreateCustomContents on m_tab in Start and then fills each tab with a
 * content item.
 */
using UnityEngine;

public class Test_DaldanexTab : MonoBehaviour
{
    private enum ContentType
    {
        LabelType,
        ButtonType,
        SpriteType
    }
    public DaldanexTab m_tab;
    void Awake()
    {

    }

    void Start()
    {
        m_tab.onCreateCustomContents = onCreateCustomContents;
    }

    /// <summary>
    /// Tab 0 gets content kind 1 and every other tab gets kind 0. Each item must contain a UILabel,
    /// which is set to its tab index three times, for example "2 2 2".
    /// </summary>
    public void onCreateCustomContents()
    {
        for (int i = 0; i < m_tab.m_tabCount; i++)
        {
            GameObject item = null;
            if (i == 0)
            {
                item = m_tab.AddContent(i, (int)ContentType.ButtonType);
            }
            else
            {
                item = m_tab.AddContent(i, (int)ContentType.LabelType);
            }

            UILabel text = item.GetComponentInChildren<UILabel>();
            text.text = string.Format("{0} {1} {2}", i.ToString(), i.ToString(), i.ToString());
        }
    }
}
