// Stand-in for the Unity engine: UnityEngine.Object (names, destroyed and unassigned equal null, Destroy, Instantiate, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static int nextInstanceId;
        private readonly int instanceId;
        private string objectName;
        internal bool destroyed;
        // A blank the engine gave a field the scene left unassigned (PlayerLoop FillFields).
        internal bool unassigned;

        public Object()
        {
            instanceId = ++nextInstanceId;
            objectName = string.Empty;
        }

        // A component shares the name of its game object, as in Unity.
        public string name
        {
            get
            {
                Component c = this as Component;
                if (!ReferenceEquals(c, null) && !ReferenceEquals(c.gameObject, null))
                {
                    return c.gameObject.name;
                }
                return objectName;
            }
            set
            {
                Component c = this as Component;
                if (!ReferenceEquals(c, null) && !ReferenceEquals(c.gameObject, null))
                {
                    c.gameObject.name = value;
                    return;
                }
                objectName = value;
            }
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed || o.unassigned;
        }

        // A destroyed object compares equal to null, as Unity's objects do, and so does an
        // unassigned field's blank, as Unity's unassigned reference.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a);
            bool bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            // Equals(null) checks only destroyed. An unassigned blank, which == treats as null,
            // therefore gives false here, whereas Unity's Equals treats such a fake-null object as
            // null too.
            if (other == null)
            {
                return destroyed;
            }
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        // Destroy takes effect at the end of the current frame (or after t seconds).
        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null))
            {
                return;
            }
            Engine.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (ReferenceEquals(go, null) && target is Component)
            {
                go = ((Component)target).gameObject;
            }
            if (!ReferenceEquals(go, null))
            {
                go.transform.root.gameObject.keepOnLoad = true;
            }
        }

        public static Object Instantiate(Object original)
        {
            return Engine.Clone(original, false, Vector3.zero, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Clone(original, true, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }

        public static Object FindObjectOfType(Type type)
        {
            Object[] found = FindObjectsOfType(type);
            return found.Length > 0 ? found[0] : null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        // Active scene objects only; a GameObject type lists the active game objects.
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                // Any type that GameObject is assignable to, GameObject itself or Object, lists
                // only game objects here. So FindObjectsOfType(typeof(Object)) returns no
                // components, whereas Unity's returns components as well.
                if (type.IsAssignableFrom(typeof(GameObject)))
                {
                    found.Add(go);
                    continue;
                }
                foreach (Component c in go.components)
                {
                    if (type.IsInstanceOfType(c))
                    {
                        found.Add(c);
                    }
                }
            }
            return found.ToArray();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Cast<T>(FindObjectsOfType(typeof(T)));
        }

        // The typed copy of a lookup's result (GetComponents<T>, FindObjectsOfType<T>, LoadAll<T>).
        internal static T[] Cast<T>(Object[] found)
        {
            T[] result = new T[found.Length];
            for (int i = 0; i < found.Length; i++)
            {
                result[i] = (T)(object)found[i];
            }
            return result;
        }
    }
}
