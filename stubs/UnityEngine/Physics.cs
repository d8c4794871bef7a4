// Stand-in for UnityEngine's physics (Collider, BoxCollider, SphereCollider, CapsuleCollider, Rigidbody, Collision, RaycastHit, Physics): axis-aligned bounds, ray queries, velocity moves and contact events.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class Collider : Component {
        public bool enabled { get; set; } = true;
        internal Vector3 center;
        internal virtual Vector3 LocalSize => Vector3.zero;

        // World box: the centre through the transform, the size scaled by the world scale (rotation ignored).
        public Bounds bounds {
            get {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.TransformPoint(center), Vector3.Scale(LocalSize, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))));
            }
        }
    }

    public class BoxCollider : Collider {
        internal Vector3 size = Vector3.one;
        internal override Vector3 LocalSize => size;
    }

    public class SphereCollider : Collider {
        internal float radius = 0.5f;
        internal override Vector3 LocalSize => Vector3.one * (2 * radius);
    }

    // Upright (y) capsule.
    public class CapsuleCollider : Collider {
        internal float radius = 0.5f, height = 2;
        internal override Vector3 LocalSize => new Vector3(2 * radius, Math.Max(height, 2 * radius), 2 * radius);
    }

    public class Rigidbody : Component {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float drag { get; set; }
        public float angularDrag { get; set; }
        public bool isKinematic { get; set; }
    }

    public class Collision {
        public GameObject gameObject { get; }
        public Collider collider { get; }
        internal Collision(Collider other) { collider = other; gameObject = other.gameObject; }
    }

    public struct RaycastHit {
        public Collider collider { get; internal set; }
        public Transform transform => collider == null ? null : collider.transform;
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics {
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        internal static void Reset() {
            ignored.Clear();
            contacts.Clear();
        }

        public static void IgnoreCollision(Collider a, Collider b) {
            ignored.Add((a, b));
            ignored.Add((b, a));
        }

        // Enabled colliders of active scene objects.
        static IEnumerable<Collider> Colliders() {
            foreach (GameObject go in Engine.scene.ToArray())
                if (go.active && !go.destroyed)
                    foreach (Component c in go.components)
                        if (c is Collider col && col.enabled) yield return col;
        }

        /// <summary>
        /// A mask of -1 includes layer 2, so Ignore Raycast objects are hit here, while Unity's
        /// default mask leaves that layer out.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance) =>
            Cast(ray.origin, ray.direction, distance, -1, out hit);
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance) =>
            Cast(origin, direction, distance, -1, out _);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) =>
            Cast(origin, direction, distance, -1, out hit);
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask) =>
            Cast(start, end - start, Vector3.Distance(start, end), layerMask, out _);

        // Nearest entry into a collider's box along the ray, within distance and layer mask; a box that holds the
        // origin is not hit, nor one shrunk to a line or a point (a flat box is).
        static bool Cast(Vector3 origin, Vector3 direction, float distance, int layerMask, out RaycastHit hit) {
            hit = new RaycastHit();
            Vector3 d = direction.normalized;
            if (d == Vector3.zero) return false;
            float best = float.MaxValue;
            foreach (Collider c in Colliders()) {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Bounds b = c.bounds;
                if (b.Contains(origin) || (b.size.x > 0 ? 1 : 0) + (b.size.y > 0 ? 1 : 0) + (b.size.z > 0 ? 1 : 0) < 2) continue;
                if (!Slab(origin, d, b.min, b.max, out float t, out Vector3 n) || t > distance || t >= best) continue;
                best = t;
                hit.collider = c;
                hit.distance = t;
                hit.point = origin + d * t;
                hit.normal = n;
            }
            return hit.collider != null;
        }

        static bool Slab(Vector3 o, Vector3 d, Vector3 lo, Vector3 hi, out float tEnter, out Vector3 normal) {
            tEnter = 0; normal = Vector3.zero;
            float tExit = float.MaxValue;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, los = { lo.x, lo.y, lo.z }, his = { hi.x, hi.y, hi.z };
            for (int i = 0; i < 3; i++) {
                if (Math.Abs(ds[i]) < 1e-8f) {
                    if (os[i] < los[i] || os[i] > his[i]) return false;
                    continue;
                }
                float t1 = (los[i] - os[i]) / ds[i], t2 = (his[i] - os[i]) / ds[i];
                if (t1 > t2) (t1, t2) = (t2, t1);
                if (t1 >= tEnter) {
                    tEnter = t1;
                    normal = Vector3.zero;
                    if (i == 0) normal.x = -Math.Sign(ds[i]); else if (i == 1) normal.y = -Math.Sign(ds[i]); else normal.z = -Math.Sign(ds[i]);
                }
                tExit = Math.Min(tExit, t2);
                if (tEnter > tExit) return false;
            }
            return true;
        }

        static bool Overlap(Bounds a, Bounds b) {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
        }

        // Moves every non-kinematic body by its velocity, then fires OnCollisionEnter on a moving body's object once
        // for each new, not ignored overlap of its colliders with another collider.
        internal static void Step(float dt) {
            ignored.RemoveWhere(p => p.Item1 == null || p.Item2 == null);
            var bodies = new List<Rigidbody>();
            foreach (GameObject go in Engine.scene.ToArray()) {
                if (!go.active || go.destroyed) continue;
                foreach (Component c in go.components)
                    if (c is Rigidbody rb && !rb.isKinematic) {
                        bodies.Add(rb);
                        // Only velocity moves a body here. There is no gravity, drag or spin,
                        // whereas Unity's non-kinematic bodies fall under gravity by default and
                        // are slowed by drag.
                        go.transform.position += rb.velocity * dt;
                    }
            }
            var all = new List<Collider>(Colliders());
            var now = new HashSet<(Collider, Collider)>();
            foreach (Rigidbody rb in bodies) {
                GameObject go = rb.gameObject;
                foreach (Component c in go.components.ToArray()) {
                    if (!(c is Collider mine) || !mine.enabled) continue;
                    foreach (Collider other in all) {
                        if (other.gameObject == go || ignored.Contains((mine, other)) || !Overlap(mine.bounds, other.bounds)) continue;
                        now.Add((mine, other));
                        if (!contacts.Contains((mine, other)) && go.active && !go.destroyed && other.gameObject.active)
                            Engine.Dispatch(go, "OnCollisionEnter", new Collision(other), true);
                    }
                }
            }
            contacts = now;
        }
    }
}
