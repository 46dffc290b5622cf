// Stand-in for Unity's physics: sphere and box colliders (boxes stay aligned to the world axes,
// a capsule counts as its sphere), rigidbodies moved on each fixed step without collision response,
// raycasts, overlap tests, and OnTriggerEnter / OnCollisionEnter when two colliders start to touch.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public abstract class Collider : Component
    {
        private static int s_Count;
        [NonSerialized] internal readonly int m_Id = ++s_Count;
        public bool enabled = true, isTrigger;
        public Vector3 center;

        protected Collider() { Physics.s_Colliders.Add(this); }

        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

        internal abstract Vector3 Closest(Vector3 p);
        internal abstract bool Ray(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal);
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal Vector3 Center { get { return transform.TransformPoint(center); } }

        internal float Radius
        {
            get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
        }

        internal override Vector3 Closest(Vector3 p)
        {
            Vector3 d = p - Center;
            return d.magnitude <= Radius ? p : Center + d.normalized * Radius;
        }

        /// <summary>A ray that starts inside does not hit, as in Unity.</summary>
        internal override bool Ray(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
        {
            Vector3 oc = origin - Center;
            float b = Vector3.Dot(oc, direction), c = oc.sqrMagnitude - Radius * Radius, disc = b * b - c;
            distance = -b - (float)Math.Sqrt(Math.Max(disc, 0));
            normal = (origin + direction * distance - Center).normalized;
            return c > 0 && disc >= 0 && distance >= 0;
        }
    }

    public class CapsuleCollider : SphereCollider
    {
        public float height = 2.0f;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal Vector3 Min { get { return transform.TransformPoint(center) - Extents; } }
        internal Vector3 Max { get { return transform.TransformPoint(center) + Extents; } }

        private Vector3 Extents
        {
            get { Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); }
        }

        internal override Vector3 Closest(Vector3 p)
        {
            Vector3 min = Min, max = Max;
            return new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
        }

        internal override bool Ray(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
        {
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            Vector3 min3 = Min, max3 = Max;
            float[] min = { min3.x, min3.y, min3.z }, max = { max3.x, max3.y, max3.z };
            float near = float.MinValue, far = float.MaxValue;
            int axis = 0;
            for (int i = 0; i < 3; i++)
            {
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                if (d[i] == 0) { t1 = o[i] < min[i] || o[i] > max[i] ? float.MaxValue : float.MinValue; t2 = float.MaxValue; }
                if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); axis = i; }
                far = Math.Min(far, Math.Max(t1, t2));
            }
            float[] n = new float[3];
            n[axis] = d[axis] > 0 ? -1 : 1;
            normal = new Vector3(n[0], n[1], n[2]);
            distance = near;
            return near > 0 && near <= far;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1.0f;
        public bool useGravity = true, isKinematic;

        public Rigidbody() { Physics.s_Bodies.Add(this); }

        /// <summary>
        /// Velocity changes at once here, whereas Unity applies forces to the body during the next
        /// physics step, so velocity read right after AddForce differs.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            if (mode == ForceMode.Force || mode == ForceMode.Impulse) force = force / mass;
            velocity += mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Time.fixedDeltaTime : force;
        }

        public void Sleep() { velocity = Vector3.zero; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
        public Transform transform { get { Rigidbody r = rigidbody; return r ? r.transform : collider.transform; } }
    }

    public class Collision
    {
        public Collider collider;
        public Vector3 relativeVelocity;
    }

    public static class Physics
    {
        internal static readonly List<Collider> s_Colliders = new List<Collider>();
        internal static readonly List<Rigidbody> s_Bodies = new List<Rigidbody>();
        private static HashSet<long> s_Touching = new HashSet<long>();
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        /// <summary>Enabled colliders of active objects, in the order they were made.</summary>
        private static Collider[] Live(int layerMask)
        {
            s_Colliders.RemoveAll(c => c.destroyed);
            return s_Colliders.Where(c => c.enabled && c.gameObject.activeInHierarchy && (layerMask & (1 << c.gameObject.layer)) != 0).ToArray();
        }

        /// <summary>The nearest collider on the mask; by default all layers but Ignore Raycast (2).</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = -5)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            direction = direction.normalized;
            foreach (Collider c in Live(layerMask))
            {
                float distance;
                Vector3 normal;
                if (c.Ray(origin, direction, out distance, out normal) && distance <= hitInfo.distance && (!hitInfo.collider || distance < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { point = origin + direction * distance, normal = normal, distance = distance, collider = c };
                }
            }
            return hitInfo.collider;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1)
        {
            return Live(layerMask).Where(c => Vector3.Distance(c.Closest(position), position) <= radius).ToArray();
        }

        private static bool Touch(Collider a, Collider b)
        {
            SphereCollider s = a as SphereCollider ?? b as SphereCollider;
            if (s != null) return Vector3.Distance((s == a ? b : a).Closest(s.Center), s.Center) <= s.Radius;
            BoxCollider p = (BoxCollider)a, q = (BoxCollider)b;
            Vector3 pMin = p.Min, pMax = p.Max, qMin = q.Min, qMax = q.Max;
            return pMin.x <= qMax.x && qMin.x <= pMax.x && pMin.y <= qMax.y && qMin.y <= pMax.y && pMin.z <= qMax.z && qMin.z <= pMax.z;
        }

        private static Vector3 Velocity(Collider c)
        {
            Rigidbody r = c.attachedRigidbody;
            return r ? r.velocity : Vector3.zero;
        }

        /// <summary>One fixed step: bodies move, then new contacts are told, once each.</summary>
        internal static void Step()
        {
            s_Bodies.RemoveAll(r => r.destroyed);
            foreach (Rigidbody r in s_Bodies.ToArray())
            {
                if (r.isKinematic || !r.gameObject.activeInHierarchy) continue;
                if (r.useGravity) r.velocity += gravity * Time.fixedDeltaTime;
                r.transform.position += r.velocity * Time.fixedDeltaTime;
            }
            Collider[] live = Live(-1);
            HashSet<long> touching = new HashSet<long>();
            for (int i = 0; i < live.Length; i++)
            {
                for (int j = i + 1; j < live.Length; j++)
                {
                    Collider a = live[i], b = live[j];
                    long key = ((long)a.m_Id << 32) | (uint)b.m_Id;
                    if (!Touch(a, b)) continue;
                    touching.Add(key);
                    if (s_Touching.Contains(key) || !a || !b) continue;
                    // Any two touching colliders get these messages here, even with no rigidbody
                    // at all. Unity sends them only when at least one of the pair has a rigidbody,
                    // and never between colliders of the same rigidbody.
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.SendMessage("OnTriggerEnter", b);
                        b.gameObject.SendMessage("OnTriggerEnter", a);
                    }
                    else
                    {
                        a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b, relativeVelocity = Velocity(a) - Velocity(b) });
                        b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a, relativeVelocity = Velocity(b) - Velocity(a) });
                    }
                }
            }
            s_Touching = touching;
        }
    }
}
