// Stand-in for Unity's AudioClip, AudioSource and AudioListener: playing state and settings kept, no sound.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal AudioClip() { }
        public float length { get; internal set; }
        public int channels { get { return 2; } }
        public int frequency { get { return 44100; } }
    }
}
