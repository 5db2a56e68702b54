// Stand-in for Unity's animation types: legacy Animation with AnimationState/AnimationClip/AnimationEvent, Animator
// with its parameters and states, AnimationCurve and Keyframe. Playing is tracked in game time (a state plays for its
// clip's length unless it loops); each frame, the AnimationEvents of a playing clip whose time playback has passed are
// called by name on the object playing it, as SendMessage does; no curves are applied to objects (clips are engine
// assets, not here).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationBlendMode { Blend, Additive }

    public sealed class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; } = "";
        public string stringParameter { get; set; } = "";
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
    }

    public sealed class AnimationClip : Object
    {
        readonly List<AnimationEvent> m_events = new List<AnimationEvent>();
        public float length { get; set; }
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
        public bool empty { get { return length == 0f; } }
        public AnimationEvent[] events { get { return m_events.ToArray(); } set { m_events.Clear(); m_events.AddRange(value); } }
        public void AddEvent(AnimationEvent evt) { m_events.Add(evt); m_events.Sort((a, b) => a.time.CompareTo(b.time)); }
        public void SampleAnimation(GameObject go, float time) { }
    }

    [Serializable]
    public sealed class AnimationState
    {
        [NonSerialized] float m_time, m_since, m_eventsFrom;
        [NonSerialized] bool m_enabled;
        internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; wrapMode = clip != null ? clip.wrapMode : WrapMode.Default; }

        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; }
        public WrapMode wrapMode { get; set; }
        public int layer { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
        bool Loops { get { return wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever; } }

        /// <summary>Advances with game time while the state is enabled.</summary>
        public float time
        {
            get { return m_enabled ? m_time + (Time.time - m_since) * speed : m_time; }
            set { m_time = value; m_since = Time.time; m_eventsFrom = value; }
        }
        public float normalizedTime { get { return length > 0f ? time / length : 1f; } set { time = value * length; } }
        public bool enabled
        {
            get { return m_enabled; }
            set { if (value == m_enabled) return; m_time = time; m_since = Time.time; m_enabled = value; }
        }
        internal bool Playing
        {
            get
            {
                if (!m_enabled) return false;
                if (Loops) return true;
                float t = time;
                if ((speed >= 0f && t >= length) || (speed < 0f && t <= 0f)) { m_time = speed >= 0f ? length : 0f; m_enabled = false; }
                return m_enabled;
            }
        }

        /// <summary>Played from its start: its events from time 0 on are still to come.</summary>
        internal void Started() { m_eventsFrom = float.NegativeInfinity; }

        /// <summary>The clip's events that playback has passed since the last call (a looping state's at each round),
        /// in order; playback of a state that does not loop stops at the clip's end.</summary>
        internal List<AnimationEvent> PassedEvents()
        {
            var passed = new List<AnimationEvent>();
            if (clip == null) return passed;
            float from = m_eventsFrom, to = time, len = length;
            bool loop = wrapMode == WrapMode.Loop && len > 0f;
            if (!loop) to = Math.Min(to, len);
            m_eventsFrom = to;
            for (float round = loop ? (float)Math.Floor(Math.Max(from, 0f) / len) * len : 0f; round <= to; round += len)
            {
                foreach (AnimationEvent e in clip.events)
                    if (e.time + round > from && e.time + round <= to) passed.Add(e);
                if (!loop) break;
            }
            return passed;
        }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        static readonly List<Animation> s_played = new List<Animation>();
        List<AnimationState> m_states = new List<AnimationState>();
        [SerializeField] AnimationClip m_clip;

        public AnimationClip clip { get { return m_clip; } set { m_clip = value; if (value != null && GetState(value.name) == null) AddClip(value, value.name); } }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }
        public AnimationCullingType cullingType { get; set; }

        AnimationState GetState(string name) { return m_states.Find(s => s.name == name); }
        public AnimationState this[string name] { get { return GetState(name); } }
        public IEnumerator GetEnumerator() { return m_states.ToArray().GetEnumerator(); }
        public int GetClipCount() { return m_states.Count; }
        public AnimationClip GetClip(string name) { return GetState(name)?.clip; }
        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            m_states.Add(new AnimationState(clip, newName) { wrapMode = clip.wrapMode != WrapMode.Default ? clip.wrapMode : wrapMode });
        }
        public void RemoveClip(string clipName) { m_states.RemoveAll(s => s.name == clipName); }
        public void RemoveClip(AnimationClip clip) { m_states.RemoveAll(s => s.clip == clip); }

        public bool isPlaying { get { return m_states.Exists(s => s.Playing); } }
        public bool IsPlaying(string name) { AnimationState s = GetState(name); return s != null && s.Playing; }

        public bool Play() { return Play(PlayMode.StopSameLayer); }
        public bool Play(PlayMode mode) { return m_clip != null && Play(m_clip.name, mode); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        /// <summary>Starts the named state from its beginning and stops the others (of its layer, or all).</summary>
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = GetState(animation);
            if (s == null) { Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
            foreach (AnimationState o in m_states) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) Stop(o);
            s.enabled = false;
            s.time = s.speed < 0f ? s.length : 0f;
            s.weight = 1f;
            s.enabled = true;
            s.Started();
            if (!s_played.Contains(this)) s_played.Add(this);
            return true;
        }

        /// <summary>Each frame (after Update): calls the events playback has passed on the objects playing the clips.</summary>
        internal static void FireEvents()
        {
            s_played.RemoveAll(a => a == null);
            // Every handler is passed the AnimationEvent itself; Unity instead passes
            // floatParameter, intParameter, stringParameter or objectReferenceParameter when the
            // receiving method takes one of those types.
            foreach (Animation a in s_played.ToArray())
                if (a != null && a.isActiveAndEnabled)
                    foreach (AnimationState s in a.m_states.ToArray())
                        foreach (AnimationEvent e in s.PassedEvents())
                            a.gameObject.SendMessage(e.functionName, e);
        }
        public void CrossFade(string animation) { Play(animation); }
        /// <summary>
        /// Switches at once: fadeLength is ignored, whereas Unity fades the weights over that time.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
        /// <summary>
        /// Plays at once and returns the state itself; Unity waits for the other animations to
        /// finish and plays a copy of the state.
        /// </summary>
        public AnimationState PlayQueued(string animation) { Play(animation); return GetState(animation); }
        /// <summary>
        /// The weight is set at once and fadeLength is ignored, whereas Unity uses fadeLength to
        /// blend towards targetWeight over time.
        /// </summary>
        public void Blend(string animation, float targetWeight = 1f, float fadeLength = 0.3f) { AnimationState s = GetState(animation); if (s != null) { s.weight = targetWeight; s.enabled = true; } }
        static void Stop(AnimationState s) { s.enabled = false; s.time = 0f; }
        public void Stop() { foreach (AnimationState s in m_states) Stop(s); }
        public void Stop(string name) { AnimationState s = GetState(name); if (s != null) Stop(s); }
        public void Rewind() { foreach (AnimationState s in m_states) s.time = 0f; }
        public void Rewind(string name) { AnimationState s = GetState(name); if (s != null) s.time = 0f; }
        public void Sample() { }
    }

    public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public struct AnimatorStateInfo
    {
        internal string m_name;
        internal float m_since, m_length, m_speed;
        internal bool m_loop;
        public bool IsName(string name) { return name == m_name || (m_name != null && name.EndsWith("." + m_name)); }
        public int shortNameHash { get { return Animator.StringToHash(m_name ?? ""); } }
        /// <summary>
        /// Same as shortNameHash here; in Unity it hashes the state's full path, which includes the
        /// layer name.
        /// </summary>
        public int fullPathHash { get { return shortNameHash; } }
        public int nameHash { get { return shortNameHash; } }
        public float length { get { return m_length; } }
        public float speed { get { return m_speed; } }
        public float speedMultiplier { get { return 1f; } }
        public bool loop { get { return m_loop; } }
        /// <summary>Elapsed game time over the state's length; a state with no length is complete (1).</summary>
        public float normalizedTime { get { return m_length > 0f ? (Time.time - m_since) * m_speed / m_length : 1f; } }
    }

    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }

    /// <summary>Parameters and the state last played per layer; the controller asset (its transitions) is not here.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> m_params = new Dictionary<int, object>();
        readonly Dictionary<int, AnimatorStateInfo> m_states = new Dictionary<int, AnimatorStateInfo>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public bool isInitialized { get { return runtimeAnimatorController != null; } }
        /// <summary>
        /// Always 1 here, although Play stores a state for each layer index; Unity reports the
        /// controller's layer count.
        /// </summary>
        public int layerCount { get { return 1; } }

        public static int StringToHash(string name)
        {
            unchecked { int h = (int)2166136261; foreach (char c in name) h = (h ^ c) * 16777619; return h; }
        }

        T Get<T>(int id) { return m_params.TryGetValue(id, out object v) && v is T t ? t : default(T); }
        public void SetFloat(string name, float value) { m_params[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { m_params[id] = value; }
        public float GetFloat(string name) { return Get<float>(StringToHash(name)); }
        public float GetFloat(int id) { return Get<float>(id); }
        public void SetInteger(string name, int value) { m_params[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { m_params[id] = value; }
        public int GetInteger(string name) { return Get<int>(StringToHash(name)); }
        public int GetInteger(int id) { return Get<int>(id); }
        public void SetBool(string name, bool value) { m_params[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { m_params[id] = value; }
        public bool GetBool(string name) { return Get<bool>(StringToHash(name)); }
        public bool GetBool(int id) { return Get<bool>(id); }
        /// <summary>
        /// Nothing clears the trigger here, since no transitions run; Unity resets a trigger once a
        /// transition consumes it.
        /// </summary>
        public void SetTrigger(string name) { m_params[StringToHash(name)] = true; }
        public void SetTrigger(int id) { m_params[id] = true; }
        public void ResetTrigger(string name) { m_params[StringToHash(name)] = false; }
        public void ResetTrigger(int id) { m_params[id] = false; }

        /// <summary>Enters the named state; its length is that of the controller's clip of the same name, if any.</summary>
        public void Play(string stateName) { Play(stateName, 0, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            float length = 0f;
            bool loop = false;
            if (runtimeAnimatorController != null)
                foreach (AnimationClip c in runtimeAnimatorController.animationClips)
                    if (c != null && c.name == stateName) { length = c.length; loop = c.wrapMode == WrapMode.Loop; }
            // With no controller clip of that name, length stays 0, so normalizedTime reads 1 at
            // once, as if the state had already finished.
            m_states[Math.Max(layer, 0)] = new AnimatorStateInfo { m_name = stateName, m_length = length, m_loop = loop, m_speed = speed, m_since = Time.time - normalizedTime * length };
        }
        /// <summary>
        /// transitionDuration is ignored: the state is entered at once, and IsInTransition stays
        /// false.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
        public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer); }
        public void CrossFadeInFixedTime(string stateName, float transitionDuration) { Play(stateName); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return m_states.TryGetValue(layerIndex, out AnimatorStateInfo s) ? s : new AnimatorStateInfo(); }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
        public bool IsInTransition(int layerIndex) { return false; }
        public void Rebind() { m_params.Clear(); m_states.Clear(); }
        /// <summary>
        /// Does nothing here; in Unity it evaluates the animator by deltaTime seconds.
        /// </summary>
        public void Update(float deltaTime) { }
    }

    [Serializable]
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = 0f; outTangent = 0f; }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    /// <summary>Keys evaluated by cubic Hermite interpolation with their tangents (clamped outside the keys).</summary>
    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] Keyframe[] m_keys;

        public AnimationCurve(params Keyframe[] keys) { m_keys = Sorted(keys); }
        public AnimationCurve() : this(new Keyframe[0]) { }

        static Keyframe[] Sorted(Keyframe[] keys) { var k = (Keyframe[])(keys ?? new Keyframe[0]).Clone(); Array.Sort(k, (a, b) => a.time.CompareTo(b.time)); return k; }
        public Keyframe[] keys { get { return (Keyframe[])m_keys.Clone(); } set { m_keys = Sorted(value); } }
        public int length { get { return m_keys.Length; } }
        public Keyframe this[int index] { get { return m_keys[index]; } }
        /// <summary>
        /// Stored but not used by Evaluate; Unity's curve repeats or ping-pongs outside its keys
        /// when these are set to Loop or PingPong.
        /// </summary>
        public WrapMode preWrapMode { get; set; }
        public WrapMode postWrapMode { get; set; }

        public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }
        public int AddKey(Keyframe key)
        {
            var list = new List<Keyframe>(m_keys);
            if (list.Exists(k => k.time == key.time)) return -1;
            list.Add(key);
            m_keys = Sorted(list.ToArray());
            return Array.FindIndex(m_keys, k => k.time == key.time);
        }
        public void MoveKey(int index, Keyframe key) { m_keys[index] = key; m_keys = Sorted(m_keys); }
        public void RemoveKey(int index) { var l = new List<Keyframe>(m_keys); l.RemoveAt(index); m_keys = l.ToArray(); }

        public float Evaluate(float time)
        {
            if (m_keys.Length == 0) return 0f;
            if (time <= m_keys[0].time) return m_keys[0].value;
            Keyframe last = m_keys[m_keys.Length - 1];
            if (time >= last.time) return last.value;
            int i = 1;
            while (m_keys[i].time < time) i++;
            Keyframe a = m_keys[i - 1], b = m_keys[i];
            float dt = b.time - a.time, t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
            return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * a.outTangent * dt + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * b.inTangent * dt;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float s = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, s), new Keyframe(timeEnd, valueEnd, s, 0f));
        }
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        }
        public static AnimationCurve Constant(float timeStart, float timeEnd, float value)
        {
            return new AnimationCurve(new Keyframe(timeStart, value), new Keyframe(timeEnd, value));
        }
    }
}
