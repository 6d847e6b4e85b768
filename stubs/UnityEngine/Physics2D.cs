// Stand-in for the Unity engine: 2D physics types as data holders; no simulation. A raycast hits the
// nearest enabled box, circle or edge collider of the active objects (world axes; rotation ignored).
using System;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Impulse = 1
    }

    // AddForce changes velocity by force / mass (an impulse, the one mode the game uses).
    public class Rigidbody2D : Component
    {
        /// <summary>
        /// Only mass starts at Unity's default of 1. Here gravityScale and angularDrag start at 0,
        /// whereas Unity starts them at 1 and 0.05.
        /// </summary>
        public Rigidbody2D()
        {
            mass = 1f;
        }

        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float mass { get; set; }
        public float drag { get; set; }
        public float angularDrag { get; set; }
        public float gravityScale { get; set; }
        public bool isKinematic { get; set; }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            float m = mass > 0f ? mass : 1f;
            velocity += force / m;
        }

        /// <summary>
        /// The impulse is divided by mass here, whereas Unity divides a torque impulse by the
        /// body's rotational inertia, so angularVelocity changes by a different amount.
        /// </summary>
        public void AddTorque(float torque, ForceMode2D mode)
        {
            float m = mass > 0f ? mass : 1f;
            angularVelocity += torque / m;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    // Unity's default shape (a 1 x 1 box), sized by the object's scale.
    public class BoxCollider2D : Collider2D
    {
    }

    // Unity's default shape (radius 0.5), sized by the object's scale.
    public class CircleCollider2D : Collider2D
    {
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points { get; set; }
    }

    public class Collision2D
    {
        public Collider2D collider { get; set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
        public float distance { get; set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider != null;
        }
    }

    public struct LayerMask
    {
        private int mask;

        public static implicit operator int(LayerMask m)
        {
            return m.mask;
        }

        public static implicit operator LayerMask(int intVal)
        {
            return new LayerMask { mask = intVal };
        }

        // The built-in layers; any other name is -1, as an unknown layer is in Unity.
        public static int NameToLayer(string layerName)
        {
            switch (layerName)
            {
                case "Default": return 0;
                case "TransparentFX": return 1;
                case "Ignore Raycast": return 2;
                case "Water": return 4;
                case "UI": return 5;
                default: return -1;
            }
        }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D best = new RaycastHit2D();
            float bestT = distance;
            Vector2 dir = direction.normalized;
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0)
                {
                    continue;
                }
                float t = Hit(c, origin, dir);
                if (t >= 0f && t <= bestT)
                {
                    bestT = t;
                    best = new RaycastHit2D { collider = c, point = origin + dir * t, distance = t };
                }
            }
            return best;
        }

        // Distance along the ray to the collider (0 from inside a box or circle), or -1.
        private static float Hit(Collider2D c, Vector2 o, Vector2 d)
        {
            Vector3 p = c.transform.position;
            Vector3 s = c.transform.lossyScale;
            Vector2 center = new Vector2(p.x, p.y);
            EdgeCollider2D edge = c as EdgeCollider2D;
            if (edge != null)
            {
                float best = -1f;
                Vector2[] pts = edge.points ?? new Vector2[0];
                for (int i = 0; i + 1 < pts.Length; i++)
                {
                    Vector2 a = center + new Vector2(pts[i].x * s.x, pts[i].y * s.y);
                    Vector2 b = center + new Vector2(pts[i + 1].x * s.x, pts[i + 1].y * s.y);
                    Vector2 e = b - a;
                    float den = d.x * e.y - d.y * e.x;
                    if (Mathf.Abs(den) < 1e-9f)
                    {
                        continue;
                    }
                    Vector2 w = a - o;
                    float t = (w.x * e.y - w.y * e.x) / den;
                    float u = (w.x * d.y - w.y * d.x) / den;
                    if (t >= 0f && u >= 0f && u <= 1f && (best < 0f || t < best))
                    {
                        best = t;
                    }
                }
                return best;
            }
            CircleCollider2D circle = c as CircleCollider2D;
            if (circle != null)
            {
                float r = 0.5f * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
                Vector2 m = o - center;
                float bq = Vector2.Dot(m, d);
                float cq = Vector2.Dot(m, m) - r * r;
                if (cq <= 0f)
                {
                    return 0f;
                }
                float disc = bq * bq - cq;
                if (bq > 0f || disc < 0f)
                {
                    return -1f;
                }
                return -bq - Mathf.Sqrt(disc);
            }
            BoxCollider2D box = c as BoxCollider2D;
            if (box == null)
            {
                return -1f;
            }
            Vector2 half = new Vector2(Mathf.Abs(s.x) / 2f, Mathf.Abs(s.y) / 2f);
            Vector2 min = center - half;
            Vector2 max = center + half;
            float tMin = 0f;
            float tMax = float.PositiveInfinity;
            for (int axis = 0; axis < 2; axis++)
            {
                float oa = axis == 0 ? o.x : o.y;
                float da = axis == 0 ? d.x : d.y;
                float lo = axis == 0 ? min.x : min.y;
                float hi = axis == 0 ? max.x : max.y;
                if (Mathf.Abs(da) < 1e-9f)
                {
                    if (oa < lo || oa > hi)
                    {
                        return -1f;
                    }
                    continue;
                }
                float t1 = (lo - oa) / da;
                float t2 = (hi - oa) / da;
                if (t1 > t2)
                {
                    float tmp = t1;
                    t1 = t2;
                    t2 = tmp;
                }
                tMin = Mathf.Max(tMin, t1);
                tMax = Mathf.Min(tMax, t2);
                if (tMin > tMax)
                {
                    return -1f;
                }
            }
            return tMin;
        }
    }
}
