/*
 * Shows the mine graphic laid over a cell: either an explosion with optional sound and the failed
 * look, or a revealed leftover mine in a success or failed look.
 */
using UnityEngine;

public class UIMine2 : MonoBehaviour
{
    public UISprite m_success;
    public UISprite m_failed;
    public UISprite m_markedMine;
    public UISprite m_normalMine;
    public AudioClip m_explosionAudio;
    public ParticleSystem m_explosionEffect;
    public ParticleSystem m_successEffect;

    void Awake()
    {

    }
    public void ShowExplosion()
    {
        if(m_explosionAudio != null)
        {
            AudioManager.Instance.PlaySoundEffect(m_explosionAudio);
        }
        PlayInFailed();
        m_explosionEffect.gameObject.SetActive(true);
    }
    public void ShowLeftMine(bool isWin, bool isMarked)
    {
        // A flagged mine always gets the success and marked sprites plus the success effect,
        // whatever isWin is; only unflagged mines depend on isWin. Sprites are only ever switched
        // on in this class, never off.
        if (isMarked)
        {
            m_success.gameObject.SetActive(true);
            m_markedMine.gameObject.SetActive(isMarked);
            m_successEffect.gameObject.SetActive(true);
        }
        else
        {
            if (isWin)
            {
                PlayInSuccess();
            }
            else
            {
                PlayInFailed();
            }
        }
    }
    public void PlayInFailed()
    {
        m_failed.gameObject.SetActive(true);
        m_normalMine.gameObject.SetActive(true);
    }
    public void PlayInSuccess()
    {
        m_success.gameObject.SetActive(true);
        m_normalMine.gameObject.SetActive(true);
        m_successEffect.gameObject.SetActive(true);
    }
}
