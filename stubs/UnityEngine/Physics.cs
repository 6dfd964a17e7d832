// Stand-in for the Unity engine: box colliders, raycasts, trigger messages, rigidbodies and nav agents.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    /// <summary>A box of <c>size</c> around its object's position plus <c>center</c>.</summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal bool live => enabled && gameObject.activeInHierarchy;
        /// <summary>
        /// The box stays aligned to the world axes and ignores rotation and scale, unlike Unity's
        /// BoxCollider, which turns and scales with its transform.
        /// </summary>
        internal Vector3 min => transform.position + center - size / 2;
        internal Vector3 max => transform.position + center + size / 2;
    }

    public class BoxCollider : Collider { }
    /// <summary>
    /// A MeshCollider is the same box, unlike Unity, where it follows its mesh.
    /// </summary>
    public class MeshCollider : Collider { }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider?.transform;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) =>
            Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in PlayerLoop.All<Collider>())
            {
                if (!c.live || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (c.isTrigger && queryTriggerInteraction == QueryTriggerInteraction.Ignore) continue;
                float t = Enter(c, origin, d);
                if (t >= 0f && t <= best)
                {
                    best = t;
                    hitInfo = new RaycastHit { collider = c, distance = t, point = origin + d * t };
                }
            }
            return hitInfo.collider != null;
        }

        // Distance at which the ray enters the box, or -1. A ray that starts inside a box misses it, as in Unity.
        static float Enter(Collider c, Vector3 o, Vector3 d)
        {
            Vector3 mid = c.transform.position + c.center, half = c.size / 2;
            float near = 0f, far = float.PositiveInfinity;
            bool inside = Slab(o.x, d.x, mid.x - half.x, mid.x + half.x, ref near, ref far)
                & Slab(o.y, d.y, mid.y - half.y, mid.y + half.y, ref near, ref far)
                & Slab(o.z, d.z, mid.z - half.z, mid.z + half.z, ref near, ref far);
            return inside || near > far ? -1f : near;
        }

        // Narrows [near, far] to where the ray lies between low and high on one axis; true if the origin does.
        static bool Slab(float o, float d, float low, float high, ref float near, ref float far)
        {
            if (d == 0f)
            {
                if (o < low || o > high) far = -1f;
            }
            else
            {
                float a = (low - o) / d, b = (high - o) / d;
                near = System.Math.Max(near, System.Math.Min(a, b));
                far = System.Math.Min(far, System.Math.Max(a, b));
            }
            return o >= low && o <= high;
        }

        static bool Overlap(Vector3 a0, Vector3 a1, Vector3 b0, Vector3 b1) =>
            a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;

        /// <summary>One fixed step: bodies and agents move, then trigger messages go to both objects.</summary>
        internal static void Step(float dt)
        {
            foreach (Rigidbody body in PlayerLoop.All<Rigidbody>())
                if (body.gameObject.activeInHierarchy) body.transform.position += body.velocity * dt;
            foreach (AI.NavMeshAgent agent in PlayerLoop.All<AI.NavMeshAgent>())
                if (agent.gameObject.activeInHierarchy) agent.Move(dt);

            List<Collider> all = PlayerLoop.All<Collider>().Where(c => c.live).ToList();
            Vector3[] lo = all.Select(c => c.min).ToArray(), hi = all.Select(c => c.max).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = 0; j < all.Count; j++)
                    if ((all[i].isTrigger && (!all[j].isTrigger || j > i)) && all[i].gameObject != all[j].gameObject && Overlap(lo[i], hi[i], lo[j], hi[j]))
                        now.Add((all[i], all[j]));
            foreach ((Collider a, Collider b) in now)
            {
                string message = touching.Contains((a, b)) || touching.Contains((b, a)) ? "OnTriggerStay" : "OnTriggerEnter";
                PlayerLoop.Send(a.gameObject, message, b);
                PlayerLoop.Send(b.gameObject, message, a);
            }
            foreach ((Collider a, Collider b) in touching)
                if (!now.Contains((a, b)) && !now.Contains((b, a)) && a.live && b.live)
                {
                    PlayerLoop.Send(a.gameObject, "OnTriggerExit", b);
                    PlayerLoop.Send(b.gameObject, "OnTriggerExit", a);
                }
            touching = now;
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks straight to its destination at <c>speed</c>, its pivot arriving <c>baseOffset</c> above the point.</summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3 target;
        bool hasTarget;

        public float speed { get; set; } = 3.5f;
        public float baseOffset { get; set; }
        public bool isStopped { get; set; }
        public Vector3 velocity { get; private set; }

        public Vector3 destination => hasTarget ? target : transform.position;

        /// <summary>
        /// Any point is accepted and later walked to in a straight line. Unity instead plans a path
        /// on the NavMesh and returns false when no path can be requested.
        /// </summary>
        public bool SetDestination(Vector3 point)
        {
            target = point;
            hasTarget = true;
            return true;
        }

        public bool Warp(Vector3 point)
        {
            transform.position = point + Vector3.up * baseOffset;
            hasTarget = false;
            velocity = Vector3.zero;
            return true;
        }

        internal void Move(float dt)
        {
            Vector3 from = transform.position;
            if (enabled && hasTarget && !isStopped)
            {
                Vector3 end = target + Vector3.up * baseOffset, way = end - from;
                float step = speed * dt;
                transform.position = way.magnitude <= step ? end : from + way.normalized * step;
            }
            velocity = (transform.position - from) / dt;
        }
    }
}
