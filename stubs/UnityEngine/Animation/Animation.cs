// Stand-in for Unity's legacy animation (Animation, AnimationState, AnimationClip, AnimationEvent, WrapMode): named
// states whose time runs with the frame loop and whose clip events are sent to the object. There are no curves: a
// clip's length comes from its art, so a clip made here (art not shipped) has length 0 and is over once it has played.
// A state's time runs on past the end of its clip (the game reads normalizedTime > 1 as "played through").
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public sealed class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; }
    }

    public sealed class AnimationClip : Object
    {
        readonly List<AnimationEvent> m_events = new List<AnimationEvent>();
        public float length { get; internal set; }
        public WrapMode wrapMode { get; set; }
        public AnimationEvent[] events { get { return m_events.ToArray(); } }
        public void AddEvent(AnimationEvent evt) { m_events.Add(evt); }
    }

    public sealed class AnimationState
    {
        internal bool m_playing;
        public string name { get; internal set; }
        public AnimationClip clip { get; internal set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip.length; } }
        /// <summary>time / length; for a clip of length 0, 0 before it has run and past 1 after.</summary>
        public float normalizedTime
        {
            get { return length > 0f ? time / length : time > 0f ? float.PositiveInfinity : 0f; }
            set { time = value * length; }
        }
    }

    public sealed class Animation : Behaviour, Engine.IBuiltInUpdate
    {
        readonly List<AnimationState> m_states = new List<AnimationState>();

        /// <summary>The default clip, played by Play().</summary>
        public AnimationClip clip { get; set; }

        public AnimationState this[string name] { get { return m_states.Find(s => s.name == name); } }

        public AnimationClip GetClip(string name) { return this[name]?.clip; }

        /// <summary>Adds the clip as a state named newName (replacing a state of that name).</summary>
        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null) { Debug.LogError("AddClip: clip is null"); return; }
            m_states.RemoveAll(s => s.name == newName);
            m_states.Add(new AnimationState { name = newName, clip = clip, wrapMode = clip.wrapMode });
        }

        /// <summary>Plays the default clip.</summary>
        public bool Play()
        {
            AnimationState s = clip == null ? null : m_states.Find(x => x.clip == clip);
            return s != null && Play(s.name);
        }

        /// <summary>Plays the named state, stopping (and rewinding) the others; a state already playing goes on.</summary>
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null) { Debug.LogWarning("The AnimationState could not be played because it couldn't be found: " + animation); return false; }
            foreach (AnimationState s in m_states)
                if (s != state && s.m_playing) { s.m_playing = false; s.time = 0f; }
            state.m_playing = true;
            return true;
        }

        /// <summary>Runs the playing states by deltaTime and sends the events their clips pass.</summary>
        void Engine.IBuiltInUpdate.BuiltInUpdate(float deltaTime)
        {
            foreach (AnimationState s in m_states.ToArray())
            {
                if (!s.m_playing) continue;
                float from = s.time, to = s.time + deltaTime * s.speed;
                s.time = to;
                float len = s.length;
                if (s.wrapMode == WrapMode.Loop && len > 0f)
                {
                    from %= len; to = from + deltaTime * s.speed;
                }
                foreach (AnimationEvent e in s.clip.events)
                {
                    bool passed = from < e.time && e.time <= to || s.wrapMode == WrapMode.Loop && len > 0f && to > len && e.time <= to - len;
                    if (passed && gameObject != null) gameObject.SendMessage(e.functionName, null, SendMessageOptions.RequireReceiver);
                }
            }
        }
    }
}
