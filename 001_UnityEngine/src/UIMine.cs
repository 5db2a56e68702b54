/*
 * Draws a spawned mine's visuals. ShowExplosion plays the explosion clip if one is set, shows the
 * failed look and turns on explosion particles. ShowLeftMine reveals a mine at round end: a
 * flagged mine always gets the success look and the marked sprite, and an unflagged one gets
 * success or failed depending on the win flag. The sprites are only ever switched on, because
 * UIElement destroys the whole instance on Reset.
 */
using UnityEngine;

public class UIMine : MonoBehaviour {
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
        if (m_explosionAudio != null)
        {
            AudioManager.Instance.PlaySoundEffect(m_explosionAudio);
        }
        PlayInFailed();
        m_explosionEffect.gameObject.SetActive(true);
    }

    public void ShowLeftMine(bool isWin ,bool isMarked)
    {
        // A flagged mine counts as correctly found whatever isWin is. The early return keeps the
        // plain mine sprite hidden.
        if (isMarked)
        {
            m_success.gameObject.SetActive(true);
            m_markedMine.gameObject.SetActive(isMarked);
            m_successEffect.gameObject.SetActive(true);
            return;
        }

        if (isWin)
        {
            PlayInSuccess();
        }
        else 
        {
            PlayInFailed();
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
