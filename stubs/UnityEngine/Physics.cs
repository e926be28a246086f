// Stand-in for Unity's physics: colliders keep what is set on them; nothing is
// simulated, and a ray hits only the collider of the object that a host taps (EngineHost.Tap). Ray, Plane and Bounds do their plain geometry.
namespace UnityEngine
{
    /// <summary>
    /// Colliders here only hold the enabled flag and sizes that Physics.Hits reads; nothing uses
    /// their shape. Ray and Plane normalize the direction and normal they are given, as Unity does.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class CapsuleCollider : Collider { }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D { }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public struct Ray
    {
        Vector3 dir;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            dir = direction.normalized;
        }

        public Vector3 origin { get; set; }

        public Vector3 direction { get { return dir; } }

        public Vector3 GetPoint(float distance) { return origin + dir * distance; }
    }

    public struct Plane
    {
        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal.normalized;
            distance = -Vector3.Dot(normal, inPoint);
        }

        public Vector3 normal { get; set; }
        public float distance { get; set; }

        public bool Raycast(Ray ray, out float enter)
        {
            float vdot = Vector3.Dot(ray.direction, normal);
            float ndot = -Vector3.Dot(ray.origin, normal) - distance;
            if (Mathf.Approximately(vdot, 0f)) { enter = 0f; return false; }
            enter = ndot / vdot;
            return enter > 0f;
        }
    }

    public struct Bounds
    {
        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 center { get; set; }
        public Vector3 size { get; set; }
        public Vector3 extents { get { return size * 0.5f; } set { size = value * 2f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
    }

    public sealed class Physics
    {
        // While a host's tap is down or up (EngineHost.Tap), every ray hits the tapped object's
        // collider, as the ray from the camera through the touch would; otherwise nothing is hit.
        internal static GameObject tapped;

        static RaycastHit[] Hits()
        {
            if (tapped == null || Input.tapPhase == 0 || !tapped.activeInHierarchy) return new RaycastHit[0];
            Collider collider = tapped.GetComponent<Collider>();
            if (collider == null || !collider.enabled) return new RaycastHit[0];
            // point is the tapped object's position, whereas Unity gives the point where the ray
            // meets the collider's surface.
            return new[] { new RaycastHit { collider = collider, point = tapped.transform.position } };
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
        /// <summary>
        /// Unity's default mask leaves out the Ignore Raycast layer. With ~0 here, a tapped object
        /// on that layer is still hit.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, ~0); }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            RaycastHit[] hits = Hits();
            hitInfo = hits.Length > 0 ? hits[0] : default(RaycastHit);
            return hits.Length > 0 && (layerMask & (1 << tapped.layer)) != 0;
        }

        public static RaycastHit[] RaycastAll(Ray ray) { return Hits(); }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction) { return Hits(); }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance) { return Hits(); }
    }
}
