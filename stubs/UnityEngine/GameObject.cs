// Stand-in for the Unity engine: GameObject (active state, components, tag, Find, SendMessage).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform transformValue;
        internal bool activeSelfValue = true;
        // Not in the scene: a prefab-like asset from Resources or an AssetBundle (no messages).
        internal bool isAsset;
        // Made by a scene builder, Resources or an AssetBundle: Transform.Find creates missing children.
        internal bool placeholder;
        // Made by the stand-in itself: GetComponent adds a missing concrete component.
        internal bool blank;
        internal int blankDepth;
        internal bool keepOnLoad;
        private string tagValue = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, new Type[0])
        {
        }

        public GameObject(string name, params Type[] components)
        {
            bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
            Init(name, rect, false);
            foreach (Type t in components)
            {
                if (!typeof(Transform).IsAssignableFrom(t))
                {
                    AddComponent(t);
                }
            }
        }

        internal GameObject(string name, bool rect, bool asset)
        {
            Init(name, rect, asset);
        }

        private void Init(string name, bool rect, bool asset)
        {
            this.name = name;
            isAsset = asset;
            placeholder = asset || Engine.buildDepth > 0;
            transformValue = rect ? new RectTransform() : new Transform();
            transformValue.go = this;
            components.Add(transformValue);
            if (!asset)
            {
                Engine.objects.Add(this);
            }
        }

        public Transform transform { get { return transformValue; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public int layer { get; set; }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || isAsset || !activeSelfValue)
                {
                    return false;
                }
                Transform p = transformValue.parentValue;
                return ReferenceEquals(p, null) || p.gameObject.activeInHierarchy;
            }
        }

        public string tag
        {
            get { return tagValue; }
            // Any string is stored, unlike Unity, which throws when the tag is not defined in the
            // project's tag list.
            set { tagValue = value; }
        }

        public bool CompareTag(string tag)
        {
            return tagValue == tag;
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value)
            {
                return;
            }
            activeSelfValue = value;
            Engine.UpdateTree(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(transformValue is RectTransform))
                {
                    transformValue.ReplaceWith(new RectTransform());
                }
                return transformValue;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponentNoCreate(req.m_Type0) == null)
                {
                    AddComponent(req.m_Type0);
                }
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            Engine.Attach(this, c);
            return c;
        }

        internal Component GetComponentNoCreate(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public Component GetComponent(Type type)
        {
            Component found = GetComponentNoCreate(type);
            // On a blank object, a missing concrete component is created and returned instead of
            // null, unlike Unity, whose GetComponent only finds components already attached.
            if (ReferenceEquals(found, null) && blank && !destroyed && typeof(Component).IsAssignableFrom(type)
                && !type.IsAbstract && !type.ContainsGenericParameters)
            {
                found = AddComponent(type);
                // The placeholder stands for a prefab or scene object that had this component all
                // along, so it has woken even when its object now sits under an inactive parent.
                Engine.WakeNow(found);
            }
            return found;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> result = new List<Component>();
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed)
                {
                    result.Add(c);
                }
            }
            return result.ToArray();
        }

        public T[] GetComponents<T>()
        {
            return Cast<T>(GetComponents(typeof(T)));
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            Component[] all = GetComponentsInChildren(type, includeInactive);
            return all.Length > 0 ? all[0] : null;
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)GetComponentInChildren(typeof(T), false);
        }

        // Depth first, this object first; inactive objects only when asked.
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> result = new List<Component>();
            CollectInChildren(this, type, includeInactive, result);
            return result.ToArray();
        }

        private static void CollectInChildren(GameObject go, Type type, bool includeInactive, List<Component> result)
        {
            if (!includeInactive && !go.activeInHierarchy && !go.isAsset)
            {
                return;
            }
            foreach (Component c in go.components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed)
                {
                    result.Add(c);
                }
            }
            foreach (Transform child in go.transformValue.children.ToArray())
            {
                CollectInChildren(child.gameObject, type, includeInactive, result);
            }
        }

        public T[] GetComponentsInChildren<T>()
        {
            return Cast<T>(GetComponentsInChildren(typeof(T), false));
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Cast<T>(GetComponentsInChildren(typeof(T), includeInactive));
        }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transformValue; !ReferenceEquals(t, null); t = t.parentValue)
            {
                if (!t.gameObject.activeInHierarchy && !isAsset)
                {
                    continue;
                }
                Component c = t.gameObject.GetComponentNoCreate(type);
                if (!ReferenceEquals(c, null))
                {
                    return c;
                }
            }
            return null;
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null);
        }

        // Calls the method on every MonoBehaviour of this object, whatever its access level.
        public void SendMessage(string methodName, object value)
        {
            if (!Engine.SendMessageTo(this, methodName, value))
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        // Old (Unity 4) shortcut.
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        // By name, or by path "a/b" (a leading '/' anchors at a root); active objects only.
        public static GameObject Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            bool rooted = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.destroyed || go.name != parts[parts.Length - 1] || !go.activeInHierarchy)
                {
                    continue;
                }
                Transform t = go.transformValue;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0 && match; i--)
                {
                    t = t.parentValue;
                    match = !ReferenceEquals(t, null) && t.name == parts[i];
                }
                if (match && rooted && !ReferenceEquals(t.parentValue, null))
                {
                    match = false;
                }
                if (match)
                {
                    return go;
                }
            }
            return null;
        }
    }
}
