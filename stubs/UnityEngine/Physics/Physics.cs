// Stand-in for Unity's physics components (Rigidbody, Collider, CapsuleCollider): their settings are kept; nothing is
// simulated, so bodies do not move by themselves and triggers do not fire.
namespace UnityEngine
{
    public sealed class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
    }

    public class Collider : Component
    {
        public bool isTrigger { get; set; }
    }

    public sealed class CapsuleCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
    }
}
