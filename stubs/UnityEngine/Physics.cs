// Stand-in for the Unity engine's physics as the scripts use it: OverlapSphere by distance over the
// enabled colliders of active objects, Collider, Rigidbody (kinematic flag, mass, velocity,
// explosion force) and the Collision a body receives. Nothing is simulated.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Object.FindObjectsOfType<Collider>()
                .Where(c => c.enabled && (c.transform.position - position).sqrMagnitude <= radius * radius).ToArray();
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public float mass = 1;
        public Vector3 velocity;

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = transform.position - explosionPosition;
            float falloff = explosionRadius > 0 ? Math.Max(0, 1 - away.magnitude / explosionRadius) : 1;
            if (!isKinematic)
                velocity += away.normalized * (explosionForce * falloff / mass);
        }
    }

    public class Collision
    {
        public Collision(Transform other)
        {
            transform = other;
        }

        public Transform transform { get; private set; }
    }
}
