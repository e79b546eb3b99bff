// A plain stand-in for the Unity engine's physics and camera: colliders are axis-aligned boxes
// (centre transform.position, size transform.localScale); rigidbodies are not simulated.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        internal Vector3 min => transform.position - transform.localScale * 0.5f;
        internal Vector3 max => transform.position + transform.localScale * 0.5f;
    }

    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        /// <summary>Moves the transform, but not down through the top of a solid collider below.</summary>
        public void Move(Vector3 motion)
        {
            Vector3 next = transform.position + motion;
            float halfHeight = transform.localScale.y / 2, bottom = transform.position.y - halfHeight;
            isGrounded = false;
            foreach (Collider below in Physics.colliders.Where(c => c != this && !c.isTrigger))
            {
                bool over = next.x >= below.min.x && next.x <= below.max.x && next.z >= below.min.z && next.z <= below.max.z;
                // Only downward motion onto a solid top is stopped; sideways and upward moves pass
                // through colliders, unlike Unity's CharacterController, which collides in every
                // direction and slides along surfaces.
                if (motion.y < 0 && over && bottom >= below.max.y - 1e-4f && bottom + motion.y < below.max.y)
                {
                    next.y = Math.Max(next.y, below.max.y + halfHeight);
                    isGrounded = true;
                }
            }
            transform.position = next;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        internal static IEnumerable<Collider> colliders =>
            SceneManager.activeObjects.SelectMany(g => g.components).OfType<Collider>();

        /// <summary>The nearest collider the ray meets, leaving out those it starts inside.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            foreach (Collider collider in colliders)
            {
                float enter = float.MinValue, exit = float.MaxValue;
                bool meets = Slab(ray.origin.x, ray.direction.x, collider.min.x, collider.max.x, ref enter, ref exit)
                    & Slab(ray.origin.y, ray.direction.y, collider.min.y, collider.max.y, ref enter, ref exit)
                    & Slab(ray.origin.z, ray.direction.z, collider.min.z, collider.max.z, ref enter, ref exit);
                if (meets && enter >= 0 && enter <= exit && (hitInfo.collider == null || enter < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = collider, distance = enter };
            }
            return hitInfo.collider != null;
        }

        static bool Slab(float origin, float direction, float low, float high, ref float enter, ref float exit)
        {
            if (direction == 0) return origin >= low && origin <= high;
            float near = (low - origin) / direction, far = (high - origin) / direction;
            enter = Math.Max(enter, Math.Min(near, far));
            exit = Math.Min(exit, Math.Max(near, far));
            return true;
        }
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000;
        public float fieldOfView = 60;

        /// <summary>The ray from the camera through a screen point; the centre gives forward.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = MathF.Tan(fieldOfView * MathF.PI / 360);
            float across = (pos.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height;
            float upward = (pos.y / Screen.height * 2 - 1) * tan;
            return new Ray(transform.position, transform.forward + transform.right * across + transform.up * upward);
        }
    }
}
