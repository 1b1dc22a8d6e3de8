// Stand-in for the Unity engine's physics (Rigidbody, Collider, BoxCollider, Collision, Physics):
// forces change velocity over one 0.02 s fixed step; Raycast and OverlapSphere test the colliders'
// world boxes against the layer mask. Contacts are sent by the host as trigger/collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float mass = 1;
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 velocity, angularVelocity;

        public void AddForce(Vector3 force)
        {
            // Velocity changes at once here; Unity applies the force during the next physics step.
            if (!isKinematic) velocity += force / mass * Time.fixedDeltaTime;
        }
        public void AddTorque(Vector3 torque)
        {
            // Divides by mass, where Unity uses the inertia tensor.
            if (!isKinematic) angularVelocity += torque / mass * Time.fixedDeltaTime;
        }
        public void AddRelativeTorque(Vector3 torque) { AddTorque(transform.rotation * torque); }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }
        internal virtual void WorldBox(out Vector3 min, out Vector3 max) { min = max = transform.position; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// Returns the axis-aligned box enclosing the rotated box, so queries here are looser than
        /// Unity's oriented box.
        /// </summary>
        internal override void WorldBox(out Vector3 min, out Vector3 max)
        {
            Vector3 c = transform.TransformPoint(center);
            Vector3 h = Vector3.Scale(size, transform.lossyScale) / 2;
            Vector3 r = transform.right, u = transform.up, f = transform.forward;
            var e = new Vector3(
                Math.Abs(r.x) * h.x + Math.Abs(u.x) * h.y + Math.Abs(f.x) * h.z,
                Math.Abs(r.y) * h.x + Math.Abs(u.y) * h.y + Math.Abs(f.y) * h.z,
                Math.Abs(r.z) * h.x + Math.Abs(u.z) * h.y + Math.Abs(f.z) * h.z);
            min = c - e;
            max = c + e;
        }
    }

    public class Collision
    {
        public Collider collider;
        public Collision(Collider collider) { this.collider = collider; }
    }

    public static class Physics
    {
        static IEnumerable<Collider> Colliders(int layerMask)
        {
            return EngineHost.Scene().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
                .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1)
        {
            return Colliders(layerMask).Where(c =>
            {
                c.WorldBox(out Vector3 min, out Vector3 max);
                var p = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
                return (p - position).sqrMagnitude <= radius * radius;
            }).ToArray();
        }

        /// <summary>
        /// A collider containing the origin counts as a hit here, since near starts at 0; Unity
        /// does not detect it.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            Vector3 d = direction.normalized;
            foreach (Collider c in Colliders(layerMask))
            {
                c.WorldBox(out Vector3 min, out Vector3 max);
                float near = 0, far = maxDistance;
                if (Slab(origin.x, d.x, min.x, max.x, ref near, ref far) && Slab(origin.y, d.y, min.y, max.y, ref near, ref far)
                    && Slab(origin.z, d.z, min.z, max.z, ref near, ref far)) return true;
            }
            return false;
        }

        static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(d) < 1e-7f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}
