// Stand-in for the Unity engine's physics (UnityEngine), kept plain: rigidbodies move by their
// velocity with no gravity and no collision solving, colliders are spheres, and Raycast tests
// those spheres. Triggers and collisions are not detected: the host delivers them with
// SendMessage, as the physics engine would.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        Vector3 force;

        public float mass { get; set; } = 1;
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public bool detectCollisions { get; set; } = true;
        public Vector3 position { get => transform.position; set => transform.position = value; }

        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Impulse) velocity += f / mass;
            else force += f;
        }

        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) =>
            AddForce(new Vector3(x, y, z), mode);

        internal void Move(float dt)
        {
            if (!isKinematic)
            {
                velocity += force / mass * dt;
                transform.position += velocity * dt;
            }
            force = default;
        }
    }

    /// <summary>A sphere of radius 0.5 × the largest axis of its object's localScale.</summary>
    public class Collider : Component
    {
        internal float radius
        {
            get
            {
                Vector3 s = transform.localScale;
                return 0.5f * Math.Max(s.x, Math.Max(s.y, s.z));
            }
        }
    }

    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }

        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>The nearest collider the ray enters within maxDistance; one that holds the
        /// origin is passed through.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in Host.Live().SelectMany(o => o.components.OfType<Collider>()))
            {
                Vector3 oc = origin - c.transform.position;
                float r = c.radius, b = Vector3.Dot(oc, d), outside = Vector3.Dot(oc, oc) - r * r;
                if (outside <= 0 || b * b - outside < 0) continue;
                float t = -b - (float)Math.Sqrt(b * b - outside);
                if (t < 0 || t > best) continue;
                best = t;
                hitInfo = new RaycastHit { collider = c, point = origin + d * t };
            }
            return hitInfo.collider != null;
        }
    }
}
