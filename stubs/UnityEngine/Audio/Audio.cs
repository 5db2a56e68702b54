// Stand-in for Unity's AudioClip, AudioSource and AudioListener: clips, settings and playing state (tracked in game
// time over the clip's length); no sound is made.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal AudioClip() { }
        public float length { get; internal set; }
        /// <summary>
        /// Channels and frequency are fixed, so Create keeps neither argument. A clip created with
        /// 22050 samples at 22050 Hz has length 1 but reports 44100 samples, where Unity reports
        /// the values it was given.
        /// </summary>
        public int channels { get { return 2; } }
        public int frequency { get { return 44100; } }
        public int samples { get { return (int)(length * frequency); } }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = lengthSamples / (float)frequency };
        }
    }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class AudioSource : Behaviour
    {
        [System.NonSerialized] float m_start = -1f;
        [System.NonSerialized] bool m_paused;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float volume { get { return m_volume; } set { m_volume = Mathf.Clamp01(value); } }
        float m_volume = 1f;
        public float pitch { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;
        public int priority { get; set; } = 128;
        public float spatialBlend { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public AudioRolloffMode rolloffMode { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }

        /// <summary>Playing from Play until Stop, or until the clip's length has passed (unless looping).</summary>
        public bool isPlaying
        {
            get
            {
                if (m_start < 0f || m_paused || clip == null) return false;
                if (loop) return true;
                if (Time.time - m_start < clip.length / Mathf.Max(Mathf.Abs(pitch), 1e-6f)) return true;
                m_start = -1f;
                return false;
            }
        }
        public float time
        {
            get { return m_start < 0f || clip == null ? 0f : loop && clip.length > 0f ? (Time.time - m_start) * pitch % clip.length : (Time.time - m_start) * pitch; }
            set { if (m_start >= 0f) m_start = Time.time - value / Mathf.Max(Mathf.Abs(pitch), 1e-6f); }
        }

        public void Play() { m_start = Time.time; m_paused = false; }
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { m_start = Time.time + delay; m_paused = false; }
        /// <summary>
        /// Does nothing, where Unity plays the clip once through this source.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { m_start = -1f; m_paused = false; }
        public void Pause() { m_paused = true; }
        public void UnPause() { m_paused = false; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
