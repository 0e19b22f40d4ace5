// Stand-in for the Unity engine's vectors, camera and physics: a perspective camera on an 800x600
// screen, rays against colliders taken as spheres, and rigidbodies that the frame loop moves.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";

        /// <summary>Eases current toward target, most of the way in smoothTime; the velocity is kept as given.</summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime) =>
            current + (target - current) * (1f - (float)Math.Exp(-Time.deltaTime / smoothTime));
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    /// <summary>A collider is taken as a sphere of its radius around its object's position.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public float radius = 0.5f;
    }

    /// <summary>
    /// Adds nothing, so the shield is a 0.5 sphere too, where Unity uses the mesh's shape.
    /// </summary>
    public class MeshCollider : Collider
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public enum ForceMode { VelocityChange }

    public enum RigidbodyConstraints { None, FreezeAll }

    public class Rigidbody : Component
    {
        public bool useGravity;
        public RigidbodyConstraints constraints;
        public Vector3 velocity, angularVelocity;
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
        /// <summary>
        /// Adds straight to angularVelocity, with no mass, inertia or time step as Unity's default
        /// force mode applies. Nothing here turns the object by it.
        /// </summary>
        public void AddTorque(float x, float y, float z) => angularVelocity += new Vector3(x, y, z);
    }

    /// <summary>Perspective, 60° vertical field of view, 800x600 screen; turned by eulerAngles z, then x, then y.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        /// <summary>
        /// A fixed 800x600 screen, unlike Unity, where the size is the device's or the window's.
        /// </summary>
        const float width = 800, height = 600;

        public static Camera main =>
            Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

        static Vector3 Turn(Vector3 v, int axis, float degrees)
        {
            float r = degrees * (float)Math.PI / 180f, c = (float)Math.Cos(r), s = (float)Math.Sin(r);
            if (axis == 0)
                return new Vector3(v.x, v.y * c - v.z * s, v.y * s + v.z * c);
            if (axis == 1)
                return new Vector3(v.x * c + v.z * s, v.y, -v.x * s + v.z * c);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }

        Vector3 ToWorld(Vector3 v)
        {
            var e = transform.eulerAngles;
            return Turn(Turn(Turn(v, 2, e.z), 0, e.x), 1, e.y);
        }

        Vector3 ToLocal(Vector3 v)
        {
            var e = transform.eulerAngles;
            return Turn(Turn(Turn(v, 1, -e.y), 0, -e.x), 2, -e.z);
        }

        /// <summary>Height of the view at depth 1.</summary>
        float Span => 2f * (float)Math.Tan(fieldOfView * Math.PI / 360);

        public Vector3 ViewportToWorldPoint(Vector3 p) =>
            transform.position + ToWorld(new Vector3((p.x - 0.5f) * Span * width / height * p.z, (p.y - 0.5f) * Span * p.z, p.z));

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var l = ToLocal(p - transform.position);
            return new Vector3(l.x / (Span * width / height * l.z) + 0.5f, l.y / (Span * l.z) + 0.5f, l.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(new Vector3(p.x / width, p.y / height, p.z));

        public Ray ScreenPointToRay(Vector3 p)
        {
            var origin = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
            return new Ray { origin = origin, direction = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane + 1)) - origin };
        }
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider of an active object on the masked layers that the ray meets.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            var d = ray.direction * (1f / (float)Math.Sqrt(Vector3.Dot(ray.direction, ray.direction)));
            foreach (var o in Engine.objects.Where(o => o.activeInHierarchy && (layerMask & 1 << o.layer) != 0))
            {
                var c = o.GetComponent<Collider>();
                if (c is null || !c.enabled)
                    continue;
                var toCentre = o.transform.position - ray.origin;
                float along = Vector3.Dot(toCentre, d), miss = Vector3.Dot(toCentre, toCentre) - along * along;
                float distance = along - (float)Math.Sqrt(c.radius * c.radius - miss);
                if (miss <= c.radius * c.radius && distance >= 0 && distance < maxDistance)
                {
                    maxDistance = distance;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider is not null;
        }
    }
}
