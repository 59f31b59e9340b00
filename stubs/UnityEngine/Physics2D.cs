// Stand-in for Unity's 2D physics (Collider2D shapes, Rigidbody2D, Physics2D queries); trigger contacts are stepped by Engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        [field: SerializeField] public bool isTrigger { get; set; }
        [field: SerializeField] public Vector2 offset { get; set; }
        public bool OverlapPoint(Vector2 point) => World()?.Contains(point) == true;
        internal virtual Shape World() => null;
        /// <summary>
        /// Only position and lossy scale are applied, so box and circle shapes ignore rotation,
        /// unlike Unity.
        /// </summary>
        internal Vector2 Map(Vector2 local)
        {
            Vector3 p = transform.position, s = transform.lossyScale;
            return new Vector2(p.x + (local.x + offset.x) * s.x, p.y + (local.y + offset.y) * s.y);
        }
        internal float Scale => Math.Max(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y));
    }

    public class BoxCollider2D : Collider2D
    {
        [field: SerializeField] public Vector2 size { get; set; } = Vector2.one;
        internal override Shape World()
        {
            Vector2 a = Map(size * -0.5f), b = Map(size * 0.5f);
            return new Box(new Vector2(Math.Min(a.x, b.x), Math.Min(a.y, b.y)), new Vector2(Math.Max(a.x, b.x), Math.Max(a.y, b.y)));
        }
    }

    public class CircleCollider2D : Collider2D
    {
        [field: SerializeField] public float radius { get; set; } = 0.5f;
        internal override Shape World() => new Circle(Map(Vector2.zero), radius * Scale);
    }

    /// <summary>
    /// Polygon and edge colliders have no shape here, so queries and OverlapPoint never hit them,
    /// unlike Unity.
    /// </summary>
    public class PolygonCollider2D : Collider2D { }

    public class EdgeCollider2D : Collider2D { }

    public class Rigidbody2D : Component
    {
        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }
        /// <summary>
        /// Moves the transform at once, while Unity applies MovePosition during the next physics
        /// step.
        /// </summary>
        public void MovePosition(Vector2 position) => this.position = position;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        const int DefaultRaycastLayers = ~(1 << 2);

        static List<(Collider2D c, Shape s)> Colliders(int layerMask) => Engine.Live<Collider2D>()
            .Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0)
            .Select(c => (c, c.World())).Where(x => x.Item2 != null).ToList();

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            var d = direction.normalized;
            if (d == Vector2.zero) return Sweep(p => new Circle(p, 0f), 1f, origin, d, 0f, layerMask);
            var hit = new RaycastHit2D();
            float best = distance;
            foreach (var (c, s) in Colliders(layerMask))
            {
                float t = s.Ray(origin, d);
                if (t >= 0f && (t < best || hit.collider == null && t <= best)) { best = t; hit.collider = c; }
            }
            return hit;
        }

        public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
            Sweep(p => new Circle(p, radius), Math.Max(radius, 0.02f), origin, direction, distance, layerMask);

        /// <summary>
        /// The angle argument is ignored here, while Unity rotates the box by it.
        /// </summary>
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
            Sweep(p => new Box(p - size * 0.5f, p + size * 0.5f), Math.Max(Math.Min(size.x, size.y) * 0.5f, 0.02f), origin, direction, distance, layerMask);

        static RaycastHit2D Sweep(Func<Vector2, Shape> at, float step, Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var d = direction.normalized;
            // Sweeps stop at 100 units and test overlap only at fixed steps, so a thin collider
            // between two steps is not hit; Unity casts exactly over any distance.
            float max = d == Vector2.zero ? 0f : Math.Min(distance, 100f);
            var all = Colliders(layerMask);
            for (float t = 0f; ; t = Math.Min(t + step, max))
            {
                var q = at(origin + d * t);
                foreach (var (c, s) in all) if (Shape.Overlap(q, s)) return new RaycastHit2D { collider = c };
                if (t >= max) return new RaycastHit2D();
            }
        }
    }

    internal abstract class Shape
    {
        internal const float Eps = 1e-5f;
        public abstract Vector2 Center { get; }
        public abstract bool Contains(Vector2 p);
        public abstract Vector2 Closest(Vector2 p);
        public abstract float Ray(Vector2 o, Vector2 d);
        public static bool Overlap(Shape a, Shape b) => b.Contains(a.Closest(b.Center)) || a.Contains(b.Closest(a.Center));
        protected static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
    }

    internal sealed class Box : Shape
    {
        readonly Vector2 min, max;
        public Box(Vector2 min, Vector2 max) { this.min = min; this.max = max; }
        public override Vector2 Center => (min + max) * 0.5f;
        public override bool Contains(Vector2 p) => p.x >= min.x - Eps && p.x <= max.x + Eps && p.y >= min.y - Eps && p.y <= max.y + Eps;
        public override Vector2 Closest(Vector2 p) => new Vector2(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y));
        public override float Ray(Vector2 o, Vector2 d)
        {
            float lo = 0f, hi = float.MaxValue;
            for (int i = 0; i < 2; i++)
            {
                float oi = i == 0 ? o.x : o.y, di = i == 0 ? d.x : d.y, a = i == 0 ? min.x : min.y, b = i == 0 ? max.x : max.y;
                if (Math.Abs(di) < 1e-9f) { if (oi < a || oi > b) return -1f; continue; }
                float t1 = (a - oi) / di, t2 = (b - oi) / di;
                lo = Math.Max(lo, Math.Min(t1, t2));
                hi = Math.Min(hi, Math.Max(t1, t2));
                if (lo > hi) return -1f;
            }
            return lo;
        }
    }

    internal sealed class Circle : Shape
    {
        readonly Vector2 c;
        readonly float r;
        public Circle(Vector2 c, float r) { this.c = c; this.r = r; }
        public override Vector2 Center => c;
        public override bool Contains(Vector2 p) => (p - c).sqrMagnitude <= r * r + Eps;
        public override Vector2 Closest(Vector2 p) => Contains(p) ? p : c + (p - c).normalized * r;
        public override float Ray(Vector2 o, Vector2 d)
        {
            var m = o - c;
            float b = Dot(m, d), cc = m.sqrMagnitude - r * r;
            if (cc <= 0f) return 0f;
            float disc = b * b - cc;
            return b > 0f || disc < 0f ? -1f : -b - (float)Math.Sqrt(disc);
        }
    }
}
