/*
 * Toggles one star between empty and full: the empty sprite stays active, and the full sprite is
 * shown over it or hidden.
 */
using UnityEngine;

/// <summary>
/// 一颗星星的代码，挂在星星的 Background 上面
/// </summary>
public class UIBattleStar : MonoBehaviour 
{
    public UISprite m_empty;
    public UISprite m_full;

    void Start()
    {
        m_empty.gameObject.SetActive(true);
        m_full.gameObject.SetActive(false);
    }

    public void ShowFull()
    {
        m_full.gameObject.SetActive(true);
    }

    public void ShowEmpty()
    {
        m_full.gameObject.SetActive(false);
    }


}
