// Stand-in for Unity's navigation (UnityEngine.AI): NavMeshAgent and NavMeshObstacle. There is no baked nav mesh
// here; an agent heads straight for its destination, moved by the frame loop at its speed.
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public enum NavMeshObstacleShape { Capsule, Box }
    public enum ObstacleAvoidanceType { NoObstacleAvoidance, LowQualityObstacleAvoidance, MedQualityObstacleAvoidance, GoodQualityObstacleAvoidance, HighQualityObstacleAvoidance }

    public class NavMeshAgent : Behaviour
    {
        internal static readonly List<NavMeshAgent> s_agents = new List<NavMeshAgent>();
        Vector3 m_destination;

        public float speed { get; set; } = 3.5f;
        public float acceleration { get; set; } = 8f;
        public float angularSpeed { get; set; } = 120f;
        public float stoppingDistance { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float baseOffset { get; set; }
        public bool updatePosition { get; set; } = true;
        public bool updateRotation { get; set; } = true;
        public bool autoBraking { get; set; } = true;
        public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        public int avoidancePriority { get; set; } = 50;
        public bool isStopped { get; set; }
        public bool hasPath { get; private set; }
        /// <summary>
        /// Always false here, since no path is computed; in Unity it is true while a requested path
        /// is still being calculated.
        /// </summary>
        public bool pathPending { get { return false; } }
        public bool isOnNavMesh { get { return enabled && gameObject.activeInHierarchy; } }
        public Vector3 velocity { get; set; }
        public Vector3 nextPosition { get { return transform.position; } set { transform.position = value; } }
        public Vector3 destination { get { return m_destination; } set { SetDestination(value); } }
        public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, m_destination) : 0f; } }

        /// <summary>Sets the goal; the agent then moves towards it each frame (straight line) until within stoppingDistance.</summary>
        public bool SetDestination(Vector3 target)
        {
            if (!isOnNavMesh) return false;
            m_destination = target;
            hasPath = true;
            if (!s_agents.Contains(this)) s_agents.Add(this);
            return true;
        }
        public void ResetPath() { hasPath = false; velocity = Vector3.zero; }
        public bool Warp(Vector3 newPosition) { transform.position = newPosition; hasPath = false; return true; }
        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }

        internal static void MoveAll(float dt)
        {
            s_agents.RemoveAll(a => a == null || !a.hasPath);
            foreach (NavMeshAgent a in s_agents.ToArray())
            {
                if (!a.enabled || !a.gameObject.activeInHierarchy || a.isStopped) { a.velocity = Vector3.zero; continue; }
                Vector3 to = a.m_destination - a.transform.position;
                if (to.magnitude <= Mathf.Max(a.stoppingDistance, 1e-4f)) { a.velocity = Vector3.zero; a.hasPath = false; continue; }
                // The agent moves at full speed from the first frame along a straight line. Its
                // acceleration, angularSpeed, autoBraking, radius and avoidance settings are kept
                // but not used, unlike Unity's agent.
                Vector3 step = Vector3.ClampMagnitude(to, a.speed * dt);
                a.velocity = dt > 0f ? step / dt : Vector3.zero;
                if (a.updatePosition) a.transform.position += step;
                if (a.updateRotation && new Vector3(step.x, 0f, step.z).sqrMagnitude > 1e-8f) a.transform.rotation = Quaternion.LookRotation(new Vector3(step.x, 0f, step.z));
            }
        }
    }

    public class NavMeshObstacle : Behaviour
    {
        public bool carving { get; set; }
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public Vector3 size { get; set; } = Vector3.one;
        public NavMeshObstacleShape shape { get; set; } = NavMeshObstacleShape.Box;
        public Vector3 velocity { get; set; }
    }
}
