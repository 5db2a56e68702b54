// Stand-in for Unity's ParticleSystem: its settings (the module structs read and write the system, as in Unity) and its
// play state in game time (a non-looping system plays for duration + start lifetime). No particles are simulated, so
// GetParticles finds none.
using System;

namespace UnityEngine
{
    public enum ParticleSystemScalingMode { Hierarchy, Local, Shape }
    public enum ParticleSystemSimulationSpace { Local, World, Custom }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }
    public enum ParticleSystemCurveMode { Constant, Curve, TwoCurves, TwoConstants }
    public enum ParticleSystemGradientMode { Color, Gradient, TwoColors, TwoGradients, RandomColor }

    public sealed class ParticleSystem : Component
    {
        [Serializable]
        public struct MinMaxCurve
        {
            public ParticleSystemCurveMode mode;
            public float constantMin, constantMax, curveMultiplier;
            public AnimationCurve curveMin, curveMax;
            public MinMaxCurve(float constant) { this = default(MinMaxCurve); constantMax = constant; curveMultiplier = 1f; }
            public MinMaxCurve(float min, float max) { this = default(MinMaxCurve); mode = ParticleSystemCurveMode.TwoConstants; constantMin = min; constantMax = max; curveMultiplier = 1f; }
            public MinMaxCurve(float multiplier, AnimationCurve curve) { this = default(MinMaxCurve); mode = ParticleSystemCurveMode.Curve; curveMultiplier = multiplier; curveMax = curve; }
            public float constant { get { return constantMax; } set { constantMax = value; } }
            public AnimationCurve curve { get { return curveMax; } set { curveMax = value; } }
            /// <summary>The largest value the curve gives (used for durations).</summary>
            internal float Max { get { return mode == ParticleSystemCurveMode.Curve || mode == ParticleSystemCurveMode.TwoCurves ? curveMultiplier : Math.Max(constantMin, constantMax); } }
            /// <summary>
            /// In TwoCurves mode this gives constantMax, while Unity evaluates the curves (with its
            /// default lerp factor of 1, curveMax times the multiplier).
            /// </summary>
            public float Evaluate(float time) { return mode == ParticleSystemCurveMode.Curve && curveMax != null ? curveMax.Evaluate(time) * curveMultiplier : constantMax; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        [Serializable]
        public struct MinMaxGradient
        {
            public ParticleSystemGradientMode mode;
            public Color colorMin, colorMax;
            public Gradient gradientMin, gradientMax;
            public MinMaxGradient(Color color) { this = default(MinMaxGradient); colorMax = color; }
            public MinMaxGradient(Color min, Color max) { this = default(MinMaxGradient); mode = ParticleSystemGradientMode.TwoColors; colorMin = min; colorMax = max; }
            public MinMaxGradient(Gradient gradient) { this = default(MinMaxGradient); mode = ParticleSystemGradientMode.Gradient; gradientMax = gradient; }
            public Color color { get { return colorMax; } set { colorMax = value; } }
            public Gradient gradient { get { return gradientMax; } set { gradientMax = value; } }
            /// <summary>
            /// In TwoGradients mode this gives colorMax, while Unity evaluates gradientMax at the
            /// time.
            /// </summary>
            public Color Evaluate(float time) { return mode == ParticleSystemGradientMode.Gradient && gradientMax != null ? gradientMax.Evaluate(time) : colorMax; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
            public static implicit operator MinMaxGradient(Gradient gradient) { return new MinMaxGradient(gradient); }
        }

        public struct Particle
        {
            public Vector3 position, velocity, rotation3D, angularVelocity3D, startSize3D;
            public float remainingLifetime, startLifetime, rotation, angularVelocity;
            public Color32 startColor;
            public uint randomSeed;
            public float startSize { get { return startSize3D.x; } set { startSize3D = new Vector3(value, value, value); } }
            /// <summary>
            /// Gives only the start colour and ignores the system, while Unity also applies the
            /// system's colour modules, such as colour over lifetime.
            /// </summary>
            public Color32 GetCurrentColor(ParticleSystem system) { return startColor; }
        }

        // settings, kept on the system so that the module structs (copies) write through to it
        [SerializeField] float m_duration = 5f, m_simulationSpeed = 1f, m_gravityModifier;
        [SerializeField] bool m_loop = true, m_playOnAwake = true, m_emissionEnabled = true, m_colorOverLifetimeEnabled, m_shapeEnabled = true;
        [SerializeField] int m_maxParticles = 1000;
        [SerializeField] MinMaxCurve m_startLifetime = 5f, m_startSpeed = 5f, m_startSize = 1f, m_startDelay = 0f, m_startRotation = 0f, m_rateOverTime = 10f;
        [SerializeField] MinMaxGradient m_startColor = Color.white, m_colorOverLifetime = new Gradient();  // colour over lifetime is a white gradient, as in Unity
        [SerializeField] ParticleSystemScalingMode m_scalingMode = ParticleSystemScalingMode.Local;
        [SerializeField] ParticleSystemSimulationSpace m_simulationSpace;

        public struct MainModule
        {
            readonly ParticleSystem s;
            internal MainModule(ParticleSystem system) { s = system; }
            public float duration { get { return s.m_duration; } set { s.m_duration = value; } }
            public bool loop { get { return s.m_loop; } set { s.m_loop = value; } }
            public bool playOnAwake { get { return s.m_playOnAwake; } set { s.m_playOnAwake = value; } }
            public int maxParticles { get { return s.m_maxParticles; } set { s.m_maxParticles = value; } }
            public float simulationSpeed { get { return s.m_simulationSpeed; } set { s.m_simulationSpeed = value; } }
            /// <summary>
            /// The setter keeps only value.constant, so a curve or two-constant mode set here is
            /// lost, while Unity stores the whole MinMaxCurve.
            /// </summary>
            public MinMaxCurve gravityModifier { get { return s.m_gravityModifier; } set { s.m_gravityModifier = value.constant; } }
            public MinMaxCurve startLifetime { get { return s.m_startLifetime; } set { s.m_startLifetime = value; } }
            public MinMaxCurve startSpeed { get { return s.m_startSpeed; } set { s.m_startSpeed = value; } }
            public MinMaxCurve startSize { get { return s.m_startSize; } set { s.m_startSize = value; } }
            public MinMaxCurve startDelay { get { return s.m_startDelay; } set { s.m_startDelay = value; } }
            public MinMaxCurve startRotation { get { return s.m_startRotation; } set { s.m_startRotation = value; } }
            public MinMaxGradient startColor { get { return s.m_startColor; } set { s.m_startColor = value; } }
            public ParticleSystemScalingMode scalingMode { get { return s.m_scalingMode; } set { s.m_scalingMode = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return s.m_simulationSpace; } set { s.m_simulationSpace = value; } }
        }
        public struct EmissionModule
        {
            readonly ParticleSystem s;
            internal EmissionModule(ParticleSystem system) { s = system; }
            public bool enabled { get { return s.m_emissionEnabled; } set { s.m_emissionEnabled = value; } }
            public MinMaxCurve rateOverTime { get { return s.m_rateOverTime; } set { s.m_rateOverTime = value; } }
        }
        public struct ColorOverLifetimeModule
        {
            readonly ParticleSystem s;
            internal ColorOverLifetimeModule(ParticleSystem system) { s = system; }
            public bool enabled { get { return s.m_colorOverLifetimeEnabled; } set { s.m_colorOverLifetimeEnabled = value; } }
            public MinMaxGradient color { get { return s.m_colorOverLifetime; } set { s.m_colorOverLifetime = value; } }
        }
        public struct ShapeModule
        {
            readonly ParticleSystem s;
            internal ShapeModule(ParticleSystem system) { s = system; }
            public bool enabled { get { return s.m_shapeEnabled; } set { s.m_shapeEnabled = value; } }
        }

        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public ColorOverLifetimeModule colorOverLifetime { get { return new ColorOverLifetimeModule(this); } }
        public ShapeModule shape { get { return new ShapeModule(this); } }
        public ParticleSystemScalingMode scalingMode { get { return m_scalingMode; } set { m_scalingMode = value; } }
        [Obsolete] public bool loop { get { return m_loop; } set { m_loop = value; } }
        [Obsolete] public float duration { get { return m_duration; } }
        [Obsolete] public Color startColor { get { return m_startColor.color; } set { m_startColor = value; } }

        // play state: playing since m_start (game time), paused at m_pausedAt
        [NonSerialized] float m_start = -1f, m_pausedAt = -1f;
        [NonSerialized] bool m_emitting;

        /// <summary>
        /// Elapsed counts from Play with no start delay, so startDelay is stored but plays no part
        /// in this timing, while Unity waits out that delay before emitting.
        /// </summary>
        float Elapsed { get { return m_start < 0f ? 0f : ((m_pausedAt >= 0f ? m_pausedAt : Time.time) - m_start) * m_simulationSpeed; } }
        bool Alive { get { return m_start >= 0f && (m_loop && m_emitting || Elapsed < (m_emitting ? m_duration : 0f) + m_startLifetime.Max); } }
        public bool isPlaying { get { return m_pausedAt < 0f && Alive; } }
        public bool isPaused { get { return m_pausedAt >= 0f && m_start >= 0f; } }
        public bool isStopped { get { return !Alive; } }
        public bool isEmitting { get { return isPlaying && m_emitting && (m_loop || Elapsed < m_duration); } }
        public float time { get { return m_loop && m_duration > 0f ? Elapsed % m_duration : Math.Min(Elapsed, m_duration); } set { m_start = Time.time - value; } }
        /// <summary>
        /// Always 0, as no particles exist, while Unity counts the live particles.
        /// </summary>
        public int particleCount { get { return 0; } }

        ParticleSystem[] Systems(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }; }
        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            foreach (ParticleSystem p in Systems(withChildren))
            {
                if (p.m_pausedAt >= 0f && p.m_start >= 0f) p.m_start += Time.time - p.m_pausedAt;
                else if (!p.isPlaying) p.m_start = Time.time;
                p.m_pausedAt = -1f;
                p.m_emitting = true;
            }
        }
        public void Stop() { Stop(true, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
        /// <summary>Stops emitting (live particles finish their lifetime) or, with StopEmittingAndClear, ends at once.</summary>
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            foreach (ParticleSystem p in Systems(withChildren))
            {
                if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear || !p.Alive) { p.m_start = -1f; p.m_pausedAt = -1f; }
                else { p.m_start = Time.time - p.m_duration; }
                p.m_emitting = false;
            }
        }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) if (p.m_start >= 0f && p.m_pausedAt < 0f) p.m_pausedAt = Time.time; }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { Simulate(t, true, true); }
        public void Simulate(float t, bool withChildren, bool restart)
        {
            // The restart argument is ignored: each system is always put t seconds into playback
            // and paused, as Unity does only with restart true; Unity with restart false goes on
            // from the current time instead.
            foreach (ParticleSystem p in Systems(withChildren)) { p.m_start = Time.time - t; p.m_pausedAt = Time.time; p.m_emitting = true; }
        }
        /// <summary>
        /// Emits nothing and leaves the play state as it is, while Unity emits count particles at
        /// once.
        /// </summary>
        public void Emit(int count) { }
        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) if (p.Alive) return true; return false; }
        public int GetParticles(Particle[] particles) { return 0; }
        /// <summary>
        /// Both overloads discard the array, while Unity replaces the system's particles with it.
        /// </summary>
        public void SetParticles(Particle[] particles, int size) { }
        public void SetParticles(Particle[] particles) { }
    }

    public class ParticleSystemRenderer : Renderer
    {
        public Mesh mesh { get; set; }
    }
}
