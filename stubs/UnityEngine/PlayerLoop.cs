// Stand-in for the Unity engine: the frame loop the host drives (PlayerLoop.Step), Time, and the
// engine's single-threaded bookkeeping (messages, coroutines, Invoke, deferred Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // The host calls Step() once per frame; Reset() returns the engine to a blank state (tests).
    public static class PlayerLoop
    {
        /// <summary>
        /// Each frame counts as exactly 1/60 s of game time, however long the host waits between
        /// Step calls. Unity's frames last as long as they really take.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        public static void Step()
        {
            Engine.Step();
        }

        public static void Step(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                Engine.Step();
            }
        }

        public static void Reset()
        {
            Engine.Reset();
        }
    }

    public static class Time
    {
        private static float timeScaleValue = 1f;

        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float fixedTime { get; internal set; }
        public static float fixedDeltaTime { get; set; }
        public static int frameCount { get; internal set; }

        public static float timeScale
        {
            get { return timeScaleValue; }
            set { timeScaleValue = Math.Max(0f, value); }
        }

        internal static void Reset()
        {
            time = deltaTime = fixedTime = 0f;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
            timeScaleValue = 1f;
        }

        static Time()
        {
            fixedDeltaTime = 0.02f;
        }
    }

    internal static class Engine
    {
        private class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
            public float repeat;
            public int frame;
        }

        private class DestroyEntry
        {
            public Object target;
            public float time;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        private static readonly List<DestroyEntry> pendingDestroys = new List<DestroyEntry>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
        internal static bool inFrame;
        private static bool inEndOfFrame;
        internal static int buildDepth;
        internal static readonly List<Component> builtComponents = new List<Component>();

        internal static void Step()
        {
            if (inFrame)
            {
                throw new InvalidOperationException("PlayerLoop.Step called from inside a frame.");
            }
            Scenes.ProcessPendingLoads();
            inFrame = true;
            try
            {
                Time.frameCount++;
                // deltaTime is always FrameTime scaled, never measured. With timeScale 0.5 every
                // frame adds 1/120 s to time. With timeScale 0, time stands still while frameCount
                // still rises.
                Time.deltaTime = PlayerLoop.FrameTime * Time.timeScale;
                Time.time += Time.deltaTime;

                RunStarts();
                float frameDelta = Time.deltaTime;
                while (Time.fixedDeltaTime > 0f && Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
                {
                    Time.fixedTime += Time.fixedDeltaTime;
                    Time.deltaTime = Time.fixedDeltaTime;
                    RunMessage("FixedUpdate", false);
                }
                Time.deltaTime = frameDelta;
                RunMessage("Update", true);
                RunInvokes();
                Scenes.ProcessAsyncLoads();
                RunCoroutines(false);
                RunMessage("LateUpdate", false);
                inEndOfFrame = true;
                RunCoroutines(true);
                inEndOfFrame = false;
                RunDestroys();
                Scenes.ProcessPendingLoads();
            }
            finally
            {
                inFrame = false;
                inEndOfFrame = false;
            }
        }

        internal static void Reset()
        {
            DestroyRoots(false);
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingDestroys.Clear();
            builtComponents.Clear();
            buildDepth = 0;
            Time.Reset();
            Scenes.Reset();
            PlayerPrefs.ResetCache();
            Resources.ResetCache();
        }

        // Destroys every live root object at once; with spareKept, DontDestroyOnLoad objects stay.
        internal static void DestroyRoots(bool spareKept)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && ReferenceEquals(go.transform.parentValue, null) && !(spareKept && go.keepOnLoad))
                {
                    DestroyNow(go);
                }
            }
        }

        // ---- messages ----

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            (Type, string, int) key = (type, name, argCount);
            MethodInfo found;
            if (methodCache.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && !m.ContainsGenericParameters && m.GetParameters().Length == argCount)
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            methodCache[key] = found;
            return found;
        }

        private static object Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        // Calls a message method; an IEnumerator result (e.g. IEnumerator Start) runs as a coroutine.
        internal static bool Message(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 0);
            if (m == null)
            {
                return false;
            }
            IEnumerator routine = Call(mb, m, null) as IEnumerator;
            if (routine != null && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                StartCoroutine(mb, routine, name);
            }
            return true;
        }

        internal static bool SendMessageTo(GameObject go, string name, object value)
        {
            if (go.destroyed || !go.activeInHierarchy)
            {
                return false;
            }
            bool any = false;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (ReferenceEquals(mb, null) || mb.destroyed)
                {
                    continue;
                }
                MethodInfo m = value != null ? FindMethod(mb.GetType(), name, 1) : null;
                if (m != null && m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
                {
                    Call(mb, m, new[] { value });
                    any = true;
                    continue;
                }
                m = FindMethod(mb.GetType(), name, 0);
                if (m != null)
                {
                    Call(mb, m, null);
                    any = true;
                    continue;
                }
                m = FindMethod(mb.GetType(), name, 1);
                if (m != null && value == null)
                {
                    Type p = m.GetParameters()[0].ParameterType;
                    Call(mb, m, new[] { p.IsValueType ? Activator.CreateInstance(p) : null });
                    any = true;
                }
            }
            return any;
        }

        internal static IEnumerator CallForRoutine(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = value != null ? FindMethod(mb.GetType(), name, 1) : FindMethod(mb.GetType(), name, 0);
            if (m == null)
            {
                return null;
            }
            return Call(mb, m, value != null ? new[] { value } : null) as IEnumerator;
        }

        // ---- components and activation ----

        internal static void Attach(GameObject go, Component c)
        {
            c.go = go;
            go.components.Add(c);
            FillFields(c, go, false, 0);
            MonoBehaviour mb = c as MonoBehaviour;
            if (go.isAsset)
            {
                return;
            }
            if (!ReferenceEquals(mb, null))
            {
                behaviours.Add(mb);
            }
            if (buildDepth > 0)
            {
                builtComponents.Add(c);
            }
            else if (!ReferenceEquals(mb, null))
            {
                UpdateState(mb);
            }
        }

        // Awake at once, active or not (a component a placeholder gains when asked for it).
        internal static void WakeNow(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (ReferenceEquals(mb, null) || mb.awoken || buildDepth > 0 || mb.destroyed || mb.gameObject.isAsset)
            {
                return;
            }
            mb.awoken = true;
            Message(mb, "Awake");
        }

        // Awake once the object is active; OnEnable/OnDisable as active-and-enabled changes.
        internal static void UpdateState(MonoBehaviour mb)
        {
            if (buildDepth > 0 || mb.destroyed || ReferenceEquals(mb.gameObject, null) || mb.gameObject.isAsset)
            {
                return;
            }
            bool active = mb.gameObject.activeInHierarchy;
            if (active && !mb.awoken)
            {
                mb.awoken = true;
                Message(mb, "Awake");
                if (mb.destroyed)
                {
                    return;
                }
                active = mb.gameObject.activeInHierarchy;
            }
            if (!active)
            {
                StopCoroutines(mb, c => true);
            }
            bool on = active && mb.enabledValue;
            if (on != mb.enabledState)
            {
                mb.enabledState = on;
                Message(mb, on ? "OnEnable" : "OnDisable");
            }
        }

        internal static void UpdateTree(GameObject root)
        {
            if (buildDepth > 0 || root.isAsset)
            {
                return;
            }
            foreach (Component c in root.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (!ReferenceEquals(mb, null))
                {
                    UpdateState(mb);
                }
            }
            foreach (Transform child in root.transform.children.ToArray())
            {
                UpdateTree(child.gameObject);
            }
        }

        private static void RunStarts()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.enabledState && !mb.started && !mb.destroyed)
                {
                    mb.started = true;
                    Message(mb, "Start");
                }
            }
        }

        private static void RunMessage(string name, bool startFirst)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.enabledState || mb.destroyed)
                {
                    continue;
                }
                if (!mb.started)
                {
                    if (!startFirst)
                    {
                        continue;
                    }
                    mb.started = true;
                    Message(mb, "Start");
                    if (!mb.enabledState || mb.destroyed)
                    {
                        continue;
                    }
                }
                Message(mb, name);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (owner.destroyed || ReferenceEquals(owner.gameObject, null) || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(owner, routine, methodName);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        private static void Advance(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext())
                {
                    Finish(co);
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                Finish(co);
                return;
            }
            object y = co.routine.Current;
            co.waitFor = y;
            co.readyFrame = Time.frameCount + 1;
            co.readyTime = 0f;
            if (y is WaitForSeconds)
            {
                co.readyTime = Time.time + ((WaitForSeconds)y).seconds;
            }
            else if (y is WaitForEndOfFrame)
            {
                co.readyFrame = inFrame && !inEndOfFrame ? Time.frameCount : Time.frameCount + 1;
            }
            else if (y is IEnumerator)
            {
                co.waitFor = StartCoroutine(co.owner, (IEnumerator)y, null);
            }
        }

        private static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
        }

        private static bool IsReady(Coroutine co, bool endOfFrame)
        {
            if ((co.waitFor is WaitForEndOfFrame) != endOfFrame || Time.frameCount < co.readyFrame)
            {
                return false;
            }
            object w = co.waitFor;
            if (w is WaitForSeconds)
            {
                return Time.time >= co.readyTime;
            }
            if (w is Coroutine)
            {
                return ((Coroutine)w).done;
            }
            if (w is WWW)
            {
                return ((WWW)w).isDone;
            }
            if (w is AsyncOperation)
            {
                return ((AsyncOperation)w).isDone;
            }
            // Any other yielded value resumes in the next frame's ordinary coroutine pass after
            // Update and the Invokes, and that includes a WaitForFixedUpdate. Unity resumes a
            // WaitForFixedUpdate right after FixedUpdate instead.
            return true;
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done)
                {
                    continue;
                }
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    Finish(co);
                    continue;
                }
                if (IsReady(co, endOfFrame))
                {
                    Advance(co);
                }
            }
            // A routine waiting on a nested one that has just finished resumes in the same frame.
            bool resumed = true;
            while (resumed && !endOfFrame)
            {
                resumed = false;
                foreach (Coroutine co in coroutines.ToArray())
                {
                    Coroutine nested = co.waitFor as Coroutine;
                    if (!co.done && nested != null && nested.done && Time.frameCount >= co.readyFrame
                        && !co.owner.destroyed && co.owner.gameObject.activeInHierarchy)
                    {
                        Advance(co);
                        resumed = true;
                    }
                }
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (ReferenceEquals(co.owner, owner) && match(co))
                {
                    Finish(co);
                }
            }
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + time, repeat = repeat, frame = Time.frameCount });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(e => ReferenceEquals(e.owner, owner) && (method == null || e.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Exists(e => ReferenceEquals(e.owner, owner) && e.method == method);
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (!invokes.Contains(e))
                {
                    continue;
                }
                if (e.owner.destroyed)
                {
                    invokes.Remove(e);
                    continue;
                }
                if (e.frame >= Time.frameCount || Time.time < e.time)
                {
                    continue;
                }
                if (e.repeat > 0f)
                {
                    e.time += e.repeat;
                }
                else
                {
                    invokes.Remove(e);
                }
                MethodInfo m = FindMethod(e.owner.GetType(), e.method, 0);
                if (m == null)
                {
                    Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
                    continue;
                }
                Call(e.owner, m, null);
            }
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroys.Add(new DestroyEntry { target = obj, time = Time.time + delay });
        }

        private static void RunDestroys()
        {
            foreach (DestroyEntry e in pendingDestroys.ToArray())
            {
                if (e.time <= Time.time + 1e-6f)
                {
                    pendingDestroys.Remove(e);
                    DestroyNow(e.target);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (!ReferenceEquals(go, null))
            {
                DestroyGameObject(go);
                return;
            }
            Component c = obj as Component;
            if (ReferenceEquals(c, null))
            {
                obj.destroyed = true;
                return;
            }
            if (c is Transform)
            {
                Debug.LogError("Destroying the Transform component is not permitted; destroy the GameObject instead.");
                return;
            }
            MonoBehaviour mb = c as MonoBehaviour;
            if (!ReferenceEquals(mb, null))
            {
                Retire(mb);
            }
            c.destroyed = true;
            if (!ReferenceEquals(c.gameObject, null))
            {
                c.gameObject.components.Remove(c);
            }
            if (!ReferenceEquals(mb, null))
            {
                Unregister(mb);
            }
        }

        // Drops a destroyed MonoBehaviour from the per-frame message list and its pending Invokes.
        private static void Unregister(MonoBehaviour mb)
        {
            behaviours.Remove(mb);
            invokes.RemoveAll(e => ReferenceEquals(e.owner, mb));
        }

        private static void Retire(MonoBehaviour mb)
        {
            if (mb.enabledState)
            {
                mb.enabledState = false;
                Message(mb, "OnDisable");
            }
            StopCoroutines(mb, co => true);
            if (mb.awoken)
            {
                Message(mb, "OnDestroy");
            }
        }

        private static void Collect(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.transform.children.ToArray())
            {
                Collect(child.gameObject, into);
            }
        }

        private static void DestroyGameObject(GameObject root)
        {
            List<GameObject> tree = new List<GameObject>();
            Collect(root, tree);
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (!ReferenceEquals(mb, null) && mb.enabledState)
                    {
                        mb.enabledState = false;
                        Message(mb, "OnDisable");
                    }
                }
            }
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (!ReferenceEquals(mb, null))
                    {
                        Retire(mb);
                    }
                }
            }
            Transform parent = root.transform.parentValue;
            if (!ReferenceEquals(parent, null))
            {
                parent.children.Remove(root.transform);
            }
            foreach (GameObject go in tree)
            {
                go.destroyed = true;
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (!ReferenceEquals(mb, null))
                    {
                        Unregister(mb);
                    }
                }
                objects.Remove(go);
            }
        }

        // ---- placeholders ----

        internal static GameObject MakeBlankChild(Transform parent, string name)
        {
            GameObject owner = parent.gameObject;
            GameObject child = new GameObject(name, parent is RectTransform, owner.isAsset);
            child.placeholder = true;
            child.blank = true;
            child.blankDepth = owner.blankDepth + 1;
            child.transform.parentValue = parent;
            parent.children.Add(child.transform);
            UpdateTree(child);
            return child;
        }

        private static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral)
            {
                return false;
            }
            // The field's type is not checked, so a public field of a type Unity can't serialize,
            // such as a Dictionary, counts as serialized here. Instantiate then gives the clone
            // the very same Dictionary, whereas Unity leaves the clone its own initial value.
            if (f.IsPublic)
            {
                return !f.IsDefined(typeof(NonSerializedAttribute), false);
            }
            return f.IsDefined(typeof(SerializeField), true);
        }

        // A class Unity's serializer would create for a null serialized field ([Serializable],
        // not a UnityEngine.Object, not a .NET library type).
        private static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && !t.IsArray && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly
                && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t) && !t.ContainsGenericParameters
                && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        // As Unity's serializer does for a new component: null serialized arrays, lists and
        // [Serializable] class fields of a game type get empty instances; with blanks set, null
        // UnityEngine.Object fields (also those inside the serializable classes) get blank objects
        // that still compare equal to null, so the game's own lookups of a null field run.
        internal static void FillFields(object target, GameObject owner, bool blanks, int depth)
        {
            blanks &= owner.blankDepth < 3;
            for (Type t = target.GetType(); t != null && t != typeof(object) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerialized(f))
                    {
                        continue;
                    }
                    Type ft = f.FieldType;
                    object value = f.GetValue(target);
                    if (typeof(Object).IsAssignableFrom(ft))
                    {
                        Object blank = blanks && ReferenceEquals(value, null) ? MakeBlank(ft, f.Name, owner) : null;
                        if (!ReferenceEquals(blank, null))
                        {
                            blank.unassigned = true;
                            f.SetValue(target, blank);
                        }
                    }
                    else if (value == null && ft.IsArray && ft.GetArrayRank() == 1)
                    {
                        f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                    }
                    else if (value == null && ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        f.SetValue(target, Activator.CreateInstance(ft));
                    }
                    else if (IsSerializableClass(ft) && depth < 4)
                    {
                        if (value == null)
                        {
                            value = Activator.CreateInstance(ft, true);
                            f.SetValue(target, value);
                        }
                        if (ft.Assembly != typeof(Object).Assembly)
                        {
                            FillFields(value, owner, blanks, depth + 1);
                        }
                    }
                }
            }
        }

        private static Object MakeBlank(Type type, string name, GameObject owner)
        {
            if (type.IsAbstract || type == typeof(Object) || type == typeof(Component))
            {
                return null;
            }
            if (type == typeof(GameObject))
            {
                return MakeBlankChild(owner.transform, name);
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject child = MakeBlankChild(owner.transform, name);
                return child.AddComponent(type);
            }
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
            {
                return null;
            }
            Object asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }

        // Runs a scene builder: components added meanwhile get Awake/OnEnable only after it
        // returns and their null serialized fields are filled.
        internal static void Build(Action builder)
        {
            int start = builtComponents.Count;
            buildDepth++;
            try
            {
                builder();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            for (int i = start; i < builtComponents.Count; i++)
            {
                if (!builtComponents[i].destroyed)
                {
                    FillFields(builtComponents[i], builtComponents[i].gameObject, true, 0);
                }
            }
            buildDepth--;
            if (buildDepth > 0)
            {
                return;
            }
            Component[] built = builtComponents.ToArray();
            builtComponents.Clear();
            foreach (Component c in built)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (!ReferenceEquals(mb, null))
                {
                    UpdateState(mb);
                }
            }
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, bool placed, Vector3 position, Quaternion rotation)
        {
            if (ReferenceEquals(original, null) || original.destroyed)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject;
            if (ReferenceEquals(source, null) && original is Component)
            {
                source = ((Component)original).gameObject;
            }
            if (ReferenceEquals(source, null))
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                // A non-scene object is copied field by field here, with private and
                // non-serialized fields included and its Object references kept as they are.
                // Unity's Instantiate copies only its serialized data.
                CopyFields(original, copy, new Dictionary<Object, Object>(), true);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component[]> pairs = new List<Component[]>();
            GameObject root = CloneTree(source, map, pairs);
            root.activeSelfValue = false;
            foreach (Component[] pair in pairs)
            {
                CopyFields(pair[0], pair[1], map, false);
            }
            root.name = source.name + "(Clone)";
            if (placed)
            {
                root.transform.position = position;
                root.transform.rotation = rotation;
            }
            root.activeSelfValue = source.activeSelfValue;
            UpdateTree(root);
            return map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<Component[]> pairs)
        {
            GameObject go = new GameObject(source.name, source.transform is RectTransform, false);
            go.activeSelfValue = false;
            go.tag = source.tag;
            go.layer = source.layer;
            go.placeholder = source.placeholder;
            go.blank = source.blank;
            go.blankDepth = source.blankDepth;
            map[source] = go;
            map[source.transform] = go.transform;
            Transform st = source.transform;
            go.transform.localPositionValue = st.localPositionValue;
            go.transform.localRotationValue = st.localRotationValue;
            go.transform.localScaleValue = st.localScaleValue;
            pairs.Add(new Component[] { st, go.transform });
            foreach (Component c in source.components.ToArray())
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour)
                {
                    ((Behaviour)copy).enabledValue = ((Behaviour)c).enabledValue;
                }
                map[c] = copy;
                pairs.Add(new Component[] { c, copy });
                Attach(go, copy);
            }
            foreach (Transform child in st.children.ToArray())
            {
                GameObject childCopy = CloneTree(child.gameObject, map, pairs);
                childCopy.transform.parentValue = go.transform;
                go.transform.children.Add(childCopy.transform);
            }
            go.activeSelfValue = source.activeSelfValue;
            return go;
        }

        // Engine types copy all their data; game types copy serialized fields only, as Unity does.
        private static void CopyFields(Object source, Object target, Dictionary<Object, Object> map, bool all)
        {
            for (Type t = source.GetType(); t != null && t != typeof(Object) && t != typeof(Component)
                && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly && !engineType && !all)
                    {
                        continue;
                    }
                    if (!all && !engineType && !IsSerialized(f))
                    {
                        continue;
                    }
                    f.SetValue(target, Remap(f.GetValue(source), map));
                }
            }
        }

        private static void CopySerializedFields(object source, object target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerialized(f))
                    {
                        f.SetValue(target, Remap(f.GetValue(source), map));
                    }
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null))
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            if (value is Events.UnityEventBase)
            {
                // Every UnityEvent comes out new and empty, so a clone loses the listeners set up
                // on the original. Unity copies an event's persistent listeners onto the clone.
                return Activator.CreateInstance(value.GetType(), true);
            }
            if (value != null && IsSerializableClass(value.GetType()))
            {
                object copy = Activator.CreateInstance(value.GetType(), true);
                CopySerializedFields(value, copy, map);
                return copy;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            return value;
        }
    }
}
