/*
 * Shows a coin total in a label and replays every UITweener on m_tweenObj as an add effect.
 * m_coinCount holds the shown value so AddCoins can add to it.
 */
using UnityEngine;

public class UICoins : MonoBehaviour
{
    public GameObject m_tweenObj;
    public DaldanexLabel m_coinLabel;

    int m_coinCount;

    UITweener[] m_tweens;

    void Awake()
    {
        m_tweens = m_tweenObj.GetComponents<UITweener>();
    }

    public void PlayAddCoinsEffect()
    {
        if(m_tweens != null)
        {
            foreach (var t in m_tweens)
            {
                // Resetting first makes a repeated add replay the whole tween, even when the
                // previous one is still running.
                t.ResetToBeginning();
                t.PlayForward();
            }
        }
    }

    public void UpdateCoins(int totalCoins, bool playEffect = false)
    {
        m_coinLabel.Text = totalCoins.ToString();
        m_coinCount = totalCoins;

        if (playEffect)
        {
            PlayAddCoinsEffect();
        }
    }

    public void AddCoins(int addCoinCount)
    {
        // Adds to the last value shown by UpdateCoins or AddCoins, not to any stored player total.
        m_coinCount += addCoinCount;

        m_coinLabel.Text = m_coinCount.ToString();

        PlayAddCoinsEffect();
    }

}
