/*
 * Shows one buff's name in a label and its timer's current fraction as the sprite's fill amount,
 * refreshed only when SetInfo is called again.
 */
using Vector3 = UnityEngine.Vector3;
using UnityEngine;

public class BuffItem : MonoBehaviour
{
    public UILabel m_buffIdLb;
    public UISprite m_sprite;

    public void SetInfo(Buff buff)
    {
        m_buffIdLb.text = buff.m_buffData.m_buffName;
        m_sprite.fillAmount = buff.m_timer.m_curTimePer;
    }
}
