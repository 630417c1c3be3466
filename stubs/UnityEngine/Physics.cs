// Stand-in for the Unity engine (not the engine itself): colliders, the trigger sphere,
// OverlapSphere and a rigidbody's velocities; nothing is simulated.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        readonly HashSet<Collider> inside = new HashSet<Collider>();

        // A trigger sends OnTriggerEnter to its object when another collider's position comes within its radius.
        internal void Sense()
        {
            if (!enabled || !isTrigger)
            {
                return;
            }
            foreach (Collider other in Physics.Colliders().Where(c => c.gameObject != gameObject).ToList())
            {
                if (Vector3.Distance(transform.position, other.transform.position) > radius)
                {
                    inside.Remove(other);
                }
                else if (inside.Add(other))
                {
                    gameObject.SendMessage("OnTriggerEnter", other);
                }
            }
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
        public Vector3 velocity, angularVelocity;

        // VelocityChange, the only mode here, adds to the velocity whatever the mass.
        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity += force;
        }

        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            angularVelocity += torque;
        }
    }

    public class Collision { }

    public enum ForceMode { VelocityChange = 2 }

    public enum RigidbodyConstraints { FreezeRotation = 112 }

    public enum QueryTriggerInteraction { Ignore = 1 }

    public static class Physics
    {
        internal static IEnumerable<Collider> Colliders()
        {
            return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<Collider>().Where(c => c.enabled);
        }

        // Ignore, the only QueryTriggerInteraction here, leaves the triggers out.
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            return Colliders().Where(c => !c.isTrigger && (layerMask & 1 << c.gameObject.layer) != 0
                && Vector3.Distance(position, c.transform.position) <= radius).ToArray();
        }
    }
}
