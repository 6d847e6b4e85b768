// Stand-in for the Unity engine: scenes by name. The host registers one builder per scene name
// (SceneManager.RegisterBuilder); loading runs it instead of reading a scene file.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name)
        {
            this.name = name;
        }

        public string name { get; private set; }
    }

    public static class SceneManager
    {
        // Host API: the builder creates the scene's root objects and components. Build indices
        // follow the order of registration.
        public static void RegisterBuilder(string sceneName, Action builder)
        {
            Scenes.Register(sceneName, builder);
        }

        public static Scene GetActiveScene()
        {
            return new Scene(Scenes.activeName);
        }

        public static void LoadScene(string sceneName)
        {
            Scenes.RequestLoad(sceneName, false);
        }
    }
}

namespace UnityEngine
{
    // Sync loads happen at the end of the frame that asks for them (a request made between frames
    // is served at the start of the next Step), as in Unity; async loads reach progress 0.9 one
    // frame later and finish on the first frame with allowSceneActivation set.
    internal static class Scenes
    {
        internal static readonly List<string> names = new List<string>();
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static readonly List<KeyValuePair<string, bool>> pending = new List<KeyValuePair<string, bool>>();
        private static readonly List<AsyncOperation> asyncOps = new List<AsyncOperation>();
        internal static string activeName;
        internal static int activeIndex = -1;

        internal static void Register(string name, Action builder)
        {
            if (!builders.ContainsKey(name))
            {
                names.Add(name);
            }
            builders[name] = builder;
        }

        private static bool Check(string name)
        {
            if (name != null && builders.ContainsKey(name))
            {
                return true;
            }
            Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            return false;
        }

        internal static void RequestLoad(string name, bool additive)
        {
            if (Check(name))
            {
                pending.Add(new KeyValuePair<string, bool>(name, additive));
            }
        }

        internal static AsyncOperation RequestAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            if (!Check(name))
            {
                return null;
            }
            op.sceneName = name;
            op.startFrame = Time.frameCount;
            asyncOps.Add(op);
            return op;
        }

        internal static void ProcessPendingLoads()
        {
            // Loads asked for while these run wait for the next end of frame.
            KeyValuePair<string, bool>[] loads = pending.ToArray();
            pending.Clear();
            foreach (KeyValuePair<string, bool> load in loads)
            {
                LoadNow(load.Key, load.Value);
            }
        }

        internal static void ProcessAsyncLoads()
        {
            foreach (AsyncOperation op in asyncOps.ToArray())
            {
                if (Time.frameCount <= op.startFrame)
                {
                    continue;
                }
                op.progress = 0.9f;
                if (op.allowSceneActivation)
                {
                    asyncOps.Remove(op);
                    LoadNow(op.sceneName, false);
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
        }

        // A single load destroys every root object not kept by DontDestroyOnLoad, then builds.
        private static void LoadNow(string name, bool additive)
        {
            if (!additive)
            {
                Engine.DestroyRoots(true);
                activeName = name;
                activeIndex = names.IndexOf(name);
            }
            Engine.Build(builders[name]);
        }

        internal static void Reset()
        {
            names.Clear();
            builders.Clear();
            pending.Clear();
            asyncOps.Clear();
            activeName = null;
            activeIndex = -1;
        }
    }
}
