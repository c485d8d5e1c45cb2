// Stand-in for the Unity engine (UnityEngine): colliders and physics queries (Raycast, CheckSphere, OverlapSphere). Written for this project; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum QueryTriggerInteraction
    {
        UseGlobal = 0,
        Ignore = 1,
        Collide = 2
    }

    public abstract class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        // World axis-aligned box around the collider.
        public abstract Bounds bounds { get; }

        // Entry distance along a unit-length ray; a ray starting inside the collider does not hit it.
        internal abstract bool RaycastWorld(Ray ray, out float distance);
        internal abstract bool OverlapsSphere(Vector3 center, float radius);

        internal Vector3 WorldPoint(Vector3 localPoint) =>
            transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, localPoint);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;

        private Vector3 HalfExtents
        {
            get
            {
                Vector3 s = Vector3.Scale(transform.lossyScale, size);
                return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
            }
        }

        public override Bounds bounds
        {
            get
            {
                Quaternion rotation = transform.rotation;
                Vector3 h = HalfExtents;
                Vector3 ax = rotation * new Vector3(h.x, 0f, 0f);
                Vector3 ay = rotation * new Vector3(0f, h.y, 0f);
                Vector3 az = rotation * new Vector3(0f, 0f, h.z);
                Vector3 extents = new Vector3(
                    Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                    Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
                    Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
                return new Bounds(WorldPoint(center), extents * 2f);
            }
        }

        internal override bool RaycastWorld(Ray ray, out float distance)
        {
            // In the box's own frame the box is axis-aligned; rotation keeps distances.
            Quaternion toLocal = Quaternion.Inverse(transform.rotation);
            Vector3 origin = toLocal * (ray.origin - WorldPoint(center));
            Vector3 direction = toLocal * ray.direction;
            Vector3 h = HalfExtents;
            double tNear = double.NegativeInfinity, tFar = double.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                double o = i == 0 ? origin.x : i == 1 ? origin.y : origin.z;
                double d = i == 0 ? direction.x : i == 1 ? direction.y : direction.z;
                double e = i == 0 ? h.x : i == 1 ? h.y : h.z;
                if (Math.Abs(d) < 1e-12)
                {
                    if (o < -e || o > e) { distance = 0f; return false; }
                    continue;
                }
                double t1 = (-e - o) / d, t2 = (e - o) / d;
                if (t1 > t2) (t1, t2) = (t2, t1);
                tNear = Math.Max(tNear, t1);
                tFar = Math.Min(tFar, t2);
            }
            distance = (float)tNear;
            return tNear <= tFar && tNear >= 0;
        }

        internal override bool OverlapsSphere(Vector3 sphereCenter, float radius)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (sphereCenter - WorldPoint(center));
            Vector3 h = HalfExtents;
            Vector3 closest = new Vector3(Mathf.Clamp(local.x, -h.x, h.x), Mathf.Clamp(local.y, -h.y, h.y), Mathf.Clamp(local.z, -h.z, h.z));
            return (local - closest).sqrMagnitude <= radius * radius;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;

        private float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }

        public override Bounds bounds
        {
            get
            {
                float r = WorldRadius;
                return new Bounds(WorldPoint(center), new Vector3(r, r, r) * 2f);
            }
        }

        internal override bool RaycastWorld(Ray ray, out float distance)
        {
            distance = 0f;
            float r = WorldRadius;
            Vector3 oc = ray.origin - WorldPoint(center);
            double b = Vector3.Dot(oc, ray.direction);
            double c = (double)oc.sqrMagnitude - (double)r * r;
            if (c < 0) return false;
            double discriminant = b * b - c;
            if (discriminant < 0) return false;
            double t = -b - Math.Sqrt(discriminant);
            if (t < 0) return false;
            distance = (float)t;
            return true;
        }

        internal override bool OverlapsSphere(Vector3 sphereCenter, float otherRadius)
        {
            float reach = WorldRadius + otherRadius;
            return (sphereCenter - WorldPoint(center)).sqrMagnitude <= reach * reach;
        }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;

        private static IEnumerable<Collider> Candidates(int layerMask, QueryTriggerInteraction triggers)
        {
            // UseGlobal follows Unity's default setting, under which queries hit triggers.
            bool hitTriggers = triggers != QueryTriggerInteraction.Ignore;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (c == null || !c.enabled || !c.gameObject.activeInHierarchy) continue;
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (c.isTrigger && !hitTriggers) continue;
                yield return c;
            }
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            hitInfo = default;
            if (ray.direction.sqrMagnitude == 0f) return false;
            Collider nearest = null;
            float nearestDistance = float.PositiveInfinity;
            foreach (Collider c in Candidates(layerMask, queryTriggerInteraction))
            {
                if (c.RaycastWorld(ray, out float d) && d <= maxDistance && d < nearestDistance)
                {
                    nearest = c;
                    nearestDistance = d;
                }
            }
            if (nearest == null) return false;
            // Only the collider, distance and point are filled in, and the hit's normal is left at
            // its default; Unity's raycast also reports the surface normal at the hit point.
            hitInfo.collider = nearest;
            hitInfo.distance = nearestDistance;
            hitInfo.point = ray.GetPoint(nearestDistance);
            return true;
        }

        public static bool CheckSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            foreach (Collider c in Candidates(layerMask, queryTriggerInteraction))
                if (c.OverlapsSphere(position, radius)) return true;
            return false;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            List<Collider> found = new List<Collider>();
            foreach (Collider c in Candidates(layerMask, queryTriggerInteraction))
                if (c.OverlapsSphere(position, radius)) found.Add(c);
            return found.ToArray();
        }
    }
}
