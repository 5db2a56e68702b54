/*
 * Writes the given text into the label, padded with one space on each side.
 */
using UnityEngine;

public class DemoBuffItem : MonoBehaviour
{
    public UILabel m_buffLable;

    public void SetInfo(string buffId)
    {
        m_buffLable.text = string.Format(" {0} ", buffId);
    }
}
