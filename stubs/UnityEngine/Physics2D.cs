// Stand-in for the Unity engine: 2D physics types as data holders; no simulation. A raycast hits the
// nearest enabled box, circle or edge collider of the active objects (world axes; rotation ignored).
using System;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force = 0,
        Impulse = 1
    }

    public enum RigidbodyType2D
    {
        Dynamic = 0,
        Kinematic = 1,
        Static = 2
    }

    // AddForce changes velocity (Impulse: by force / mass; Force: by force / mass * fixedDeltaTime).
    public class Rigidbody2D : Component
    {
        public Rigidbody2D()
        {
            mass = 1f;
            gravityScale = 1f;
            simulated = true;
        }

        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float mass { get; set; }
        public float drag { get; set; }
        public float angularDrag { get; set; }
        public float gravityScale { get; set; }
        public bool isKinematic { get; set; }
        public bool simulated { get; set; }
        public bool fixedAngle { get; set; }
        public bool freezeRotation { get; set; }
        public float rotation { get; set; }
        public RigidbodyType2D bodyType { get; set; }

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void AddForce(Vector2 force)
        {
            AddForce(force, ForceMode2D.Force);
        }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            float m = mass > 0f ? mass : 1f;
            velocity += mode == ForceMode2D.Impulse ? force / m : force / m * Time.fixedDeltaTime;
        }

        public void AddTorque(float torque)
        {
        }

        public void AddTorque(float torque, ForceMode2D mode)
        {
            float m = mass > 0f ? mass : 1f;
            angularVelocity += mode == ForceMode2D.Impulse ? torque / m : torque / m * Time.fixedDeltaTime;
        }

        public void MovePosition(Vector2 p)
        {
            position = p;
        }

        public void Sleep()
        {
        }

        public void WakeUp()
        {
        }

        public bool IsSleeping()
        {
            return false;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider2D : Collider2D
    {
        public BoxCollider2D()
        {
            size = Vector2.one;
        }

        public Vector2 size { get; set; }
    }

    public class CircleCollider2D : Collider2D
    {
        public CircleCollider2D()
        {
            radius = 0.5f;
        }

        public float radius { get; set; }
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points { get; set; }
    }

    public class Collision2D
    {
        public Collider2D collider { get; set; }
        public Rigidbody2D rigidbody { get; set; }
        public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public Vector2 relativeVelocity { get; set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
        public Vector2 normal { get; set; }
        public float distance { get; set; }
        public float fraction { get; set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public Rigidbody2D rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider != null;
        }
    }

    public struct LayerMask
    {
        private int mask;

        public int value
        {
            get { return mask; }
            set { mask = value; }
        }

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

        public static string LayerToName(int layer)
        {
            switch (layer)
            {
                case 0: return "Default";
                case 1: return "TransparentFX";
                case 2: return "Ignore Raycast";
                case 4: return "Water";
                case 5: return "UI";
                default: return string.Empty;
            }
        }

        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (string n in layerNames)
            {
                int l = NameToLayer(n);
                if (l >= 0)
                {
                    m |= 1 << l;
                }
            }
            return m;
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity { get; set; }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            return Raycast(origin, direction, float.PositiveInfinity, -1);
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            return Raycast(origin, direction, distance, -1);
        }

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
                Vector2 normal;
                float t = Hit(c, origin, dir, out normal);
                if (t >= 0f && t <= bestT)
                {
                    bestT = t;
                    best = new RaycastHit2D { collider = c, point = origin + dir * t, normal = normal, distance = t, fraction = float.IsInfinity(distance) ? 0f : t / distance };
                }
            }
            return best;
        }

        // Distance along the ray to the collider (0 from inside a box or circle), or -1.
        private static float Hit(Collider2D c, Vector2 o, Vector2 d, out Vector2 normal)
        {
            normal = -d;
            Vector3 p = c.transform.position;
            Vector3 s = c.transform.lossyScale;
            Vector2 center = new Vector2(p.x + c.offset.x * s.x, p.y + c.offset.y * s.y);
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
                        normal = new Vector2(-e.y, e.x).normalized;
                        if (Vector2.Dot(normal, d) > 0f)
                        {
                            normal = -normal;
                        }
                    }
                }
                return best;
            }
            CircleCollider2D circle = c as CircleCollider2D;
            if (circle != null)
            {
                float r = circle.radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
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
                float t = -bq - Mathf.Sqrt(disc);
                normal = (o + d * t - center).normalized;
                return t;
            }
            BoxCollider2D box = c as BoxCollider2D;
            if (box == null)
            {
                return -1f;
            }
            Vector2 half = new Vector2(Mathf.Abs(box.size.x * s.x) / 2f, Mathf.Abs(box.size.y * s.y) / 2f);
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
                if (t1 > tMin)
                {
                    tMin = t1;
                    normal = axis == 0 ? new Vector2(-Mathf.Sign(da), 0f) : new Vector2(0f, -Mathf.Sign(da));
                }
                tMax = Mathf.Min(tMax, t2);
                if (tMin > tMax)
                {
                    return -1f;
                }
            }
            return tMin;
        }

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            return new RaycastHit2D[0];
        }

        public static Collider2D OverlapPoint(Vector2 point)
        {
            return null;
        }

        public static void IgnoreCollision(Collider2D a, Collider2D b)
        {
        }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
        }
    }
}
