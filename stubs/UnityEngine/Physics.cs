// Stand-in for the Unity engine: axis-aligned boxes for triggers, collisions and raycasts, and a
// navigation agent that walks straight to its destination. Not a physics engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        public override Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                return new Bounds(transform.position + transform.rotation * Vector3.Scale(s, center),
                    new Vector3(Math.Abs(s.x * size.x), Math.Abs(s.y * size.y), Math.Abs(s.z * size.z)));
            }
        }
    }

    public enum ForceMode { Force = 0, Impulse = 1 }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool freezeRotation;
        public Vector3 velocity;
        // A body of mass 1: an impulse changes the velocity at once, a force over one fixed step.
        public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + (mode == ForceMode.Impulse ? force : force * Engine.FixedStep);
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders() => Engine.Active(typeof(Collider)).Cast<Collider>().Where(c => c.enabled).ToList();

        // One fixed step: bodies move, then contacts begin and end.
        internal static void Step()
        {
            // Velocity is only integrated: gravity is never applied whatever useGravity says,
            // unlike Unity, and nothing stops a body at a contact.
            foreach (var body in Engine.Active(typeof(Rigidbody)).Cast<Rigidbody>().ToList())
                body.transform.position = body.transform.position + body.velocity * Engine.FixedStep;

            var colliders = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            var entered = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || !a.bounds.Intersects(b.bounds)) continue;
                    // Two triggers meet here with no Rigidbody on either, whereas Unity sends
                    // trigger messages only when one of the pair has a Rigidbody; solid pairs need
                    // one, as in Unity.
                    if (!a.isTrigger && !b.isTrigger && a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) continue;
                    var pair = contacts.Contains((b, a)) ? (b, a) : (a, b);
                    now.Add(pair);
                    if (!contacts.Contains(pair)) entered.Add(pair);
                }
            // Only trigger pairs report leaving: OnCollisionExit, OnCollisionStay and
            // OnTriggerStay are never sent, unlike Unity.
            var parted = contacts.Where(p => !now.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger) && colliders.Contains(p.Item1) && colliders.Contains(p.Item2)).ToList();
            contacts.Clear();
            contacts.UnionWith(now);

            foreach (var (a, b) in entered)
            {
                bool trigger = a.isTrigger || b.isTrigger;
                Tell(a, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? b : new Collision { collider = b });
                Tell(b, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? a : new Collision { collider = a });
            }
            foreach (var (a, b) in parted)
            {
                Tell(a, "OnTriggerExit", b);
                Tell(b, "OnTriggerExit", a);
            }
        }

        static void Tell(Collider c, string message, object other)
        {
            if (c.gameObject.activeInHierarchy)
                foreach (var s in c.gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Send(s, message, other);
        }

        // The nearest box on the ray; boxes that hold the origin are left out.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.MaxValue;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            foreach (var c in Colliders())
            {
                var box = c.bounds;
                if (box.Contains(origin)) continue;
                float[] min = { box.min.x, box.min.y, box.min.z }, max = { box.max.x, box.max.y, box.max.z };
                float near = 0, far = float.MaxValue;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(d[i]) < 1e-8f)
                    {
                        if (o[i] < min[i] || o[i] > max[i]) near = float.MaxValue;
                        continue;
                    }
                    float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < best) { best = near; hitInfo.collider = c; }
            }
            return hitInfo.collider != null;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public bool isOnNavMesh => live;
        public float remainingDistance => destination is Vector3 d ? Vector3.Distance(transform.position, d) : 0;

        public bool SetDestination(Vector3 target)
        {
            if (!isOnNavMesh)
            {
                Debug.Log("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh.");
                return false;
            }
            destination = target;
            return true;
        }

        // Walks straight at speed units a second.
        void Update()
        {
            if (!(destination is Vector3 d)) return;
            var to = d - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = to.magnitude <= step ? d : transform.position + to.normalized * step;
        }
    }

    public struct NavMeshHit
    {
        public Vector3 position { get; internal set; }
    }

    // The walkable ground is the plane y = 0.
    public static class NavMesh
    {
        public const int AllAreas = -1;
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0, sourcePosition.z) };
            return Math.Abs(sourcePosition.y) <= maxDistance;
        }
    }
}
