// Stand-in for Unity's navigation (UnityEngine.AI: NavMeshAgent, NavMeshObstacle): there is no baked NavMesh, the
// ground is open, so an enabled agent walks straight to its destination at its speed, turning to face its way.
// Obstacles carve nothing.
namespace UnityEngine.AI
{
    public enum NavMeshObstacleShape { Capsule = 0, Box = 1 }

    public sealed class NavMeshAgent : Behaviour, Engine.IBuiltInUpdate
    {
        bool m_hasPath;
        Vector3 m_destination;
        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public bool isStopped { get; set; }

        /// <summary>Sets the point to walk to; false (and an error) when the agent is disabled.</summary>
        public bool SetDestination(Vector3 target)
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh.");
                return false;
            }
            m_destination = target;
            m_hasPath = true;
            return true;
        }

        void Engine.IBuiltInUpdate.BuiltInUpdate(float deltaTime)
        {
            if (!m_hasPath || isStopped) return;
            Transform t = transform;
            Vector3 way = m_destination - t.position;
            way.y = 0f;
            if (way.sqrMagnitude == 0f) { m_hasPath = false; return; }
            t.rotation = Quaternion.RotateTowards(t.rotation, Quaternion.LookRotation(way), angularSpeed * deltaTime);
            t.position = Vector3.MoveTowards(t.position, new Vector3(m_destination.x, t.position.y, m_destination.z), speed * deltaTime);
        }
    }

    public sealed class NavMeshObstacle : Behaviour
    {
        public NavMeshObstacleShape shape { get; set; }
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public bool carving { get; set; }
    }
}
