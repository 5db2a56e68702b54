/*
 * Plays looping background music and short or long sound effects, loading each clip by name
 * through ResLoader under a folder path. It also keeps volume and on/off settings in PlayerPrefs.
 * A host object is created on first use; it carries the AudioListener, the background-music source
 * and the temporary short-effect objects. The final volume for each channel is the master
 * VolumeRatio times that channel's own ratio, and it is recomputed whenever either ratio changes.
 * Awake sets the paths and restores the saved values before any playback.
 */
using UnityEngine;
using System.Collections;

public class AudioManager : UnitySingleton<AudioManager>
{
    #region Public Variables

    /// <summary>
    /// Host object, created lazily by the AudioSourceGo getter and parented under a GameRoot when
    /// the scene has one.
    /// </summary>
    private GameObject m_audioSourceGo;
    public GameObject AudioSourceGo
    {
        get
        {
            // Unity's overloaded equality also treats a destroyed object as null, so a destroyed
            // host is rebuilt here with a fresh AudioListener.
            if (m_audioSourceGo == null)
            {
                GameRoot gameRoot = GameObject.FindObjectOfType<GameRoot>();

                m_audioSourceGo = new GameObject("AudioManager");
                if (gameRoot != null)
                {
                    m_audioSourceGo.transform.SetParent(gameRoot.gameObject.transform);
                }
                AudioListener = m_audioSourceGo.AddComponent<AudioListener>();
            }
            return m_audioSourceGo;
        }
    }


    private AudioListener m_audioListener;
    public AudioListener AudioListener
    {
        get
        {
            return m_audioListener;
        }
        set
        {
            m_audioListener = value;
        }
    }


    private AudioSource m_BGMAudio;
    public AudioSource BGMAudio
    {
        get
        {
            // Added to the host on first read, so reading BGMSwitch or BGMVolume also creates the
            // host.
            if (m_BGMAudio == null)
            {
                m_BGMAudio = AudioSourceGo.AddComponent<AudioSource>();
                m_BGMAudio.loop = true;
            }
            return m_BGMAudio;
        }
        set
        {
            m_BGMAudio = value;
        }
    }

    /// <summary>
    /// The switch mutes the source rather than stopping it, so music keeps advancing silently while
    /// switched off. Each set saves 1 or 0.
    /// </summary>
    public bool BGMSwitch
    {
        get { return !BGMAudio.mute; }

        set
        {
            BGMAudio.mute = !value;
            PlayerPrefs.SetInt("BGMSwitch", BGMSwitch == true ? 1 : 0);
        }
    }

    /// <summary>
    /// Read only when an effect starts, so turning it off does not silence effects that are already
    /// playing.
    /// </summary>
    private bool m_soundEffectSwitch;

    public bool SoundEffectSwitch
    {
        get { return m_soundEffectSwitch; }

        set
        {
            m_soundEffectSwitch = value;
            PlayerPrefs.SetInt("SoundEffectSwitch", SoundEffectSwitch == true ? 1 : 0);
        }
    }

    private string m_BGMFolderPath;
    public string BGMFolderPath
    {
        get { return m_BGMFolderPath; }
        set
        {
            // Trims the value, then drops one trailing double backslash and after that one
            // trailing single backslash. For example, "Audios\" becomes "Audios", so LoadBGM's
            // joining backslash is not doubled.
            m_BGMFolderPath = value.Trim();

            if (m_BGMFolderPath.LastIndexOf("\\\\") == m_BGMFolderPath.Length - 2)
            {
                m_BGMFolderPath = m_BGMFolderPath.Remove(m_BGMFolderPath.LastIndexOf("\\\\")).Trim();
            }
            if (m_BGMFolderPath.LastIndexOf("\\") == m_BGMFolderPath.Length - 1)
            {
                m_BGMFolderPath = m_BGMFolderPath.Remove(m_BGMFolderPath.LastIndexOf("\\")).Trim();
            }
        }
    }

    private string m_SoundEffectPath;
    public string SoundEffectPath
    {
        get { return m_SoundEffectPath; }
        set
        {
            // Same normalization as BGMFolderPath, for the folder that LoadSoundEffect joins to
            // effect names.
            m_SoundEffectPath = value.Trim();

            if (m_SoundEffectPath.LastIndexOf("\\\\") == m_SoundEffectPath.Length - 2)
            {
                m_SoundEffectPath = m_SoundEffectPath.Remove(m_SoundEffectPath.LastIndexOf("\\\\")).Trim();
            }
            if (m_SoundEffectPath.LastIndexOf("\\") == m_SoundEffectPath.Length - 1)
            {
                m_SoundEffectPath = m_SoundEffectPath.Remove(m_SoundEffectPath.LastIndexOf("\\")).Trim();
            }
        }
    }

    private float m_volumeRatio;
    public float VolumeRatio
    {
        get { return m_volumeRatio; }
        set
        {
            // Clamped to 0..1 and pushed into both channels. For example, 0.5 with a BGM ratio of
            // 0.8 gives a BGMVolume of 0.4.
            m_volumeRatio = Mathf.Clamp(value, 0f, 1f);
            BGMVolume = VolumeRatio * BGMVolumeRatio;
            SoundEffectVolume = VolumeRatio * SoundEffectVolumeRatio;
            PlayerPrefs.SetFloat("VolumeRatio", VolumeRatio);
        }
    }

    private float m_BGMVolumeRatio;
    public float BGMVolumeRatio
    {
        get { return m_BGMVolumeRatio; }
        set
        {
            // Only the BGM channel depends on this ratio, so only BGMVolume is recomputed.
            m_BGMVolumeRatio = Mathf.Clamp(value, 0f, 1f);
            BGMVolume = VolumeRatio * BGMVolumeRatio;
            PlayerPrefs.SetFloat("BGMVolumeRatio", BGMVolumeRatio);
        }
    }

    private float m_soundEffectVolumeRatio;
    public float SoundEffectVolumeRatio
    {
        get { return m_soundEffectVolumeRatio; }
        set
        {
            m_soundEffectVolumeRatio = Mathf.Clamp(value, 0f, 1f);
            SoundEffectVolume = VolumeRatio * SoundEffectVolumeRatio;
            PlayerPrefs.SetFloat("SoundEffectVolumeRatio", SoundEffectVolumeRatio);
        }
    }

    public float BGMVolume
    {
        // Lives on the AudioSource itself. A direct set is overwritten by the next ratio change.
        get { return BGMAudio.volume; }
        set { BGMAudio.volume = Mathf.Clamp(value, 0f, 1f); }
    }

    private float m_soundEffectVolume;
    public float SoundEffectVolume
    {
        get { return m_soundEffectVolume; }
        set
        {
            // Captured when each effect starts, so changes do not reach effects already playing.
            m_soundEffectVolume = Mathf.Clamp(value, 0f, 1f);
        }
    }
    #endregion

    public override void Awake()
    {
        base.Awake();
        // Both folders start as "Audios". The ratio setters below each recompute from the current
        // other ratio, so the volumes are right only after all three have been set. Each setter
        // also re-saves its value.
        BGMFolderPath = "Audios";
        SoundEffectPath = "Audios";
        VolumeRatio = PlayerPrefs.GetFloat("VolumeRatio", 1);
        BGMVolumeRatio = PlayerPrefs.GetFloat("BGMVolumeRatio", 1);
        SoundEffectVolumeRatio = PlayerPrefs.GetFloat("SoundEffectVolumeRatio", 1);
        // With nothing saved, music and effects default to on and all ratios default to 1.
        BGMSwitch = PlayerPrefs.GetInt("BGMSwitch", 1) == 1;
        SoundEffectSwitch = PlayerPrefs.GetInt("SoundEffectSwitch", 1) == 1;
    }

    void Destroy()
    {
        // The setters already save on every change, so these writes repeat the latest values.
        PlayerPrefs.SetFloat("VolumeRatio", VolumeRatio);
        PlayerPrefs.SetFloat("BGMVolumeRatio", BGMVolumeRatio);
        PlayerPrefs.SetFloat("SoundEffectVolumeRatio", SoundEffectVolumeRatio);
        PlayerPrefs.SetInt("BGMSwitch", BGMSwitch == true ? 1 : 0);
        PlayerPrefs.SetInt("SoundEffectSwitch", SoundEffectSwitch == true ? 1 : 0);
    }

    #region Play and Stop BGM
    public void PlayBGM(string audioName)
    {
        // Restarts from the beginning even when the same clip is already playing, and plays
        // whatever the state of BGMSwitch, which only mutes.
        AudioClip audioClip = LoadBGM(audioName);
        BGMAudio.clip = audioClip;
        BGMAudio.loop = true;
        BGMAudio.Play();
    }

    public void StopBGM()
    {
        BGMAudio.Stop();
    }

    private AudioClip LoadBGM(string audioName)
    {
        string path = string.Empty;
        if (string.IsNullOrEmpty(BGMFolderPath))
        {
            path = audioName;
        }
        else
        {
            // For example, the folder "Audios" and the name "Title" give the path "Audios\Title".
            path = string.Format("{0}\\{1}", BGMFolderPath, audioName);
        }
        return ResLoader.Load<AudioClip>(path);
    }
    #endregion

    #region Play and Stop  SoundEffect

    public void PlaySoundEffect(AudioClipData acData)
    {
        // Only a missing data object is warned about. A null clip inside it is ignored silently
        // further down.
        if (acData == null)
        {
            Debugger.LogWarning("[dev01] 缺少音效");
            return;
        }

        PlaySoundEffect(acData.m_clip, acData.m_delay);
    }

    /// <summary>
    /// 播放短音效
    /// </summary>
    /// <param name="audioName">音效名称</param>
    /// <param name="delay">延迟</param>
    public void PlaySoundEffect(string audioName, float delay)
    {
        // A failed load stops here. A delay of zero or less plays at once; otherwise the private
        // delayed overload schedules it.
        AudioClip ac = LoadSoundEffect(audioName);
        if (ac == null) return;

        if (delay > 0)
        {
            PlaySoundEffect(ac, delay);
            return;
        }

        PlaySoundEffect(ac);
    }

    public void PlaySoundEffect(AudioClip ac)
    {
        if (ac != null && SoundEffectSwitch == true)
        {
            // Each effect gets its own object and source, so overlapping effects do not cut each
            // other off.
            GameObject go = new GameObject(ac.name);
            go.transform.SetParent(AudioSourceGo.transform);

            AudioSource audioSource = go.AddComponent<AudioSource>();
            audioSource.PlayOneShot(ac, SoundEffectVolume);

            // The volume is fixed at start by PlayOneShot; this coroutine removes the temporary
            // object afterwards.
            StartCoroutine(Coroutine_DestorySoundEffect(audioSource));
        }
    }

    IEnumerator Coroutine_DestorySoundEffect(AudioSource audioSource)
    {
        // Polled once per frame; the object is destroyed on the first frame the source is no
        // longer playing.
        yield return new WaitWhile(() => audioSource.isPlaying);
        GameObject.Destroy(audioSource.gameObject);
    }

    void PlaySoundEffect(AudioClip ac, float delay)
    {
        if (delay > 0)
        {
            StartCoroutine(Coroutine_PlaySoundEffect(ac, delay));
            return;
        }

        PlaySoundEffect(ac);
    }

    IEnumerator Coroutine_PlaySoundEffect(AudioClip ac, float delay)
    {
        // The switch and the clip are checked only after the wait, so turning effects off during
        // the delay drops the sound.
        yield return new WaitForSeconds(delay);
        PlaySoundEffect(ac);
    }

    /// <summary>
    /// 播放长音效
    /// </summary>
    public AudioSource PlayLongSoundEffect(string name)
    {
        // The returned source is not parented to the host and not destroyed here; stopping and
        // cleanup are left to the caller. It is null when the clip is missing or effects are off.
        AudioClip ac = LoadSoundEffect(name);
       return  PlayLongSoundEffect(ac);
    }

    public AudioSource PlayLongSoundEffect(AudioClip ac)
    {
        if (ac != null && SoundEffectSwitch == true)
        {
            GameObject go = new GameObject(ac.name);

            AudioSource audioSource = go.AddComponent<AudioSource>();
            audioSource.clip = ac;
            audioSource.volume = SoundEffectVolume;
            audioSource.loop = false;
            audioSource.Play();

            return audioSource;
        }
        return null;
    }

    private AudioClip LoadSoundEffect(string audioName)
    {
        string path = string.Empty;
        // Builds the path the same way as LoadBGM, but under SoundEffectPath.
        if (string.IsNullOrEmpty(SoundEffectPath))
        {
            path = audioName;
        }
        else
        {
            path = string.Format("{0}\\{1}", SoundEffectPath, audioName);
        }
        return ResLoader.Load<AudioClip>(path);
    }

    #endregion

}
