// Part of the engine stand-in (what the Unity player does between frames): the frame loop that the host program and
// the tests drive, and the scheduler behind coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Drives the stand-in engine: each Step is one frame of the Unity player.</summary>
    public static class EngineLoop
    {
        /// <summary>The simulated time of one frame, in seconds (default 1/30).</summary>
        public static float DeltaTime { get; set; } = 1f / 30f;
        /// <summary>Real time each frame sleeps (default 0), so that threads (network replies) can make progress.</summary>
        public static int FrameSleepMilliseconds { get; set; }
        /// <summary>Set by Application.Quit: the current (or next) frame ends with Quit().</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>One frame: time; Starts; FixedUpdate; Update; coroutines; animation events; nav agents; scene operations;
        /// LateUpdate; end-of-frame coroutines; Invokes; deferred Destroys.</summary>
        public static void Step()
        {
            if (FrameSleepMilliseconds > 0) Thread.Sleep(FrameSleepMilliseconds);
            Time.Advance(DeltaTime);
            Engine.StartPending();
            Engine.Broadcast("FixedUpdate");
            Engine.ResumeCoroutines(Engine.Phase.Fixed);
            Engine.Broadcast("Update");
            Engine.ResumeCoroutines(Engine.Phase.Update);
            Animation.FireEvents();
            AI.NavMeshAgent.MoveAll(Time.deltaTime);
            SceneManager.ProcessOperations();
            Engine.Broadcast("LateUpdate");
            Engine.ResumeCoroutines(Engine.Phase.EndOfFrame);
            Engine.RunInvokes();
            Engine.ProcessDestroys();
            if (QuitRequested && Application.isPlaying) Quit();
        }

        /// <summary>Runs that many frames, fewer if the application quits.</summary>
        public static void Run(int frames)
        {
            for (int i = 0; i < frames && Application.isPlaying; i++) Step();
        }

        /// <summary>Steps until the condition holds (checked before the first frame and after each), maxFrames have run,
        /// or the application has quit; returns whether the condition holds.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            if (condition()) return true;
            for (int i = 0; i < maxFrames && Application.isPlaying; i++)
            {
                Step();
                if (condition()) return true;
            }
            return condition();
        }

        /// <summary>OnApplicationQuit on every behaviour, PlayerPrefs saved, Application.isPlaying false.</summary>
        public static void Quit()
        {
            Engine.SendAll("OnApplicationQuit", null, null);
            PlayerPrefs.Save();
            Application.isPlaying = false;
        }

        /// <summary>OnApplicationPause(paused) on every behaviour.</summary>
        public static void Pause(bool paused) { Engine.SendAll("OnApplicationPause", paused, typeof(bool)); }

        /// <summary>Destroys every object and scene, clears coroutines, timers and scene operations, resets time, the
        /// loaded-asset cache, PlayerPrefs' cache and the touch, and recreates the boot scene: a clean start for a test.</summary>
        public static void Reset()
        {
            Engine.DestroyAll(go => true);
            Engine.Clear();
            AI.NavMeshAgent.s_agents.Clear();
            Time.Reset();
            SceneManager.Reset();
            PlayerPrefs.ResetCache();
            Resources.UnloadUnusedAssets();
            Resources.ClearStandIns();
            Input.SetTouch(null);
            Application.isPlaying = true;
            QuitRequested = false;
        }
    }

    internal static partial class Engine
    {
        internal enum Phase { Fixed, Update, EndOfFrame }
        internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();

        internal sealed class InvokeEntry
        {
            public MonoBehaviour owner;
            public string name;
            public float due, repeat;
        }

        internal static void Clear()
        {
            s_objects.Clear();
            s_behaviours.Clear();
            s_destroyQueue.Clear();
            foreach (Coroutine c in s_coroutines) c.m_done = true;
            s_coroutines.Clear();
            s_invokes.Clear();
        }

        internal static void StartPending()
        {
            foreach (MonoBehaviour mb in s_behaviours.ToArray()) StartIfDue(mb);
        }
        static void StartIfDue(MonoBehaviour mb)
        {
            if (mb.m_started || !mb.m_enabledCalled || mb.m_destroyed) return;
            mb.m_started = true;
            Send(mb, "Start");
        }

        /// <summary>Update, LateUpdate or FixedUpdate on every enabled behaviour of an active object (Start first if due).</summary>
        internal static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
            {
                if (mb.m_destroyed || !mb.m_enabledCalled || !mb.isActiveAndEnabled) continue;
                if (!mb.m_started) { if (message == "LateUpdate") continue; StartIfDue(mb); }
                if (!mb.m_destroyed && mb.isActiveAndEnabled) Send(mb, message);
            }
        }

        /// <summary>A message sent to every behaviour of an active object, enabled or not (OnApplicationQuit/Pause).</summary>
        internal static void SendAll(string message, object arg, Type argType)
        {
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
                if (!mb.m_destroyed && mb.m_awoken && mb.m_gameObject.activeInHierarchy) Send(mb, message, arg, argType);
        }

        // ---------- coroutines ----------
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var co = new Coroutine { m_owner = owner, m_routine = routine, m_methodName = methodName };
            co.m_stack.Push(routine);
            s_coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine co in s_coroutines) if (co.m_owner == (object)owner && which(co)) co.m_done = true;
        }

        /// <summary>Runs the coroutine to its next yield and records what it waits for.</summary>
        static void Advance(Coroutine co)
        {
            while (!co.m_done)
            {
                IEnumerator top = co.m_stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { LogException(e, co.m_owner); co.m_done = true; return; }
                if (co.m_done) return;
                if (!more)
                {
                    co.m_stack.Pop();
                    if (co.m_stack.Count > 0) continue;
                    co.m_done = true;
                    // a coroutine waiting for this one goes on at once, as in Unity
                    foreach (Coroutine waiter in s_coroutines.ToArray()) if (waiter.m_wait == co && !waiter.m_done) Advance(waiter);
                    return;
                }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { co.m_stack.Push(nested); continue; }
                co.m_wait = y;
                co.m_waitFrame = Time.frameCount;
                if (y is WaitForSeconds w) co.m_waitUntil = Time.time + w.m_Seconds;
                else if (y is WaitForSecondsRealtime r) co.m_waitUntil = Time.realtimeSinceStartup + r.waitTime;
                return;
            }
        }

        static bool Ready(Coroutine co, Phase phase)
        {
            object w = co.m_wait;
            bool later = Time.frameCount > co.m_waitFrame;
            switch (phase)
            {
                case Phase.Fixed: return w is WaitForFixedUpdate && later;
                case Phase.EndOfFrame: return w is WaitForEndOfFrame;
            }
            if (w is WaitForFixedUpdate || w is WaitForEndOfFrame) return false;
            if (w is WaitForSeconds) return later && Time.time >= co.m_waitUntil;
            if (w is WaitForSecondsRealtime) return later && Time.realtimeSinceStartup >= co.m_waitUntil;
            if (w is CustomYieldInstruction c) return later && !c.keepWaiting;
            if (w is Coroutine other) return other.m_done;
            if (w is AsyncOperation op) return op.isDone;
            return later;
        }

        internal static void ResumeCoroutines(Phase phase)
        {
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (co.m_done) continue;
                MonoBehaviour owner = co.m_owner;
                if (owner.m_destroyed || owner.m_gameObject == null || !owner.m_gameObject.activeInHierarchy) { co.m_done = true; continue; }
                bool ready;
                try { ready = Ready(co, phase); }
                catch (Exception e) { LogException(e, owner); co.m_done = true; continue; }
                if (ready) Advance(co);
            }
            s_coroutines.RemoveAll(c => c.m_done);
        }

        // ---------- Invoke ----------
        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float repeat)
        {
            s_invokes.Add(new InvokeEntry { owner = owner, name = name, due = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvokes(MonoBehaviour owner, string name)
        {
            s_invokes.RemoveAll(e => e.owner == (object)owner && (name == null || e.name == name));
        }
        internal static bool IsInvoking(MonoBehaviour owner, string name)
        {
            return s_invokes.Exists(e => e.owner == (object)owner && (name == null || e.name == name));
        }
        internal static void RunInvokes()
        {
            foreach (InvokeEntry e in s_invokes.ToArray())
            {
                if (e.due > Time.time || !s_invokes.Contains(e)) continue;
                if (e.repeat > 0f) e.due += e.repeat; else s_invokes.Remove(e);
                if (e.owner.m_destroyed) continue;
                var m = Message(e.owner.GetType(), e.name, null);
                if (m == null) Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.name + " couldn't be called.");
                else Call(e.owner, m, null);
            }
        }
    }
}
