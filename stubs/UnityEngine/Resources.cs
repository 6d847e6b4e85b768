// Stand-in for the Unity engine: Resources, TextAsset and AssetBundle. Text assets are read from
// files under Resources.RootPath; everything else is a blank placeholder object.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private byte[] data = new byte[0];

        public TextAsset()
        {
        }

        internal TextAsset(string name, byte[] data)
        {
            this.name = name;
            this.data = data;
        }

        public string text { get { return Utf8Text(data); } }

        // UTF-8 text without a byte order mark (TextAsset.text, WWW.text).
        internal static string Utf8Text(byte[] data)
        {
            string s = Encoding.UTF8.GetString(data);
            return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
        }

        public override string ToString()
        {
            return text;
        }
    }

    public static class Resources
    {
        private static readonly string[] TextExtensions = { ".json", ".txt", ".bytes", ".csv", ".xml", "" };
        private static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        // The "Resources" folder beside the running assembly.
        private static string RootPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        internal static void ResetCache()
        {
            cache.Clear();
        }

        private static string FindTextFile(string path)
        {
            foreach (string ext in TextExtensions)
            {
                string file = Path.Combine(RootPath, path + ext);
                if (File.Exists(file))
                {
                    return file;
                }
            }
            return null;
        }

        private static string LastSegment(string path)
        {
            string trimmed = path.TrimEnd('/');
            int slash = trimmed.LastIndexOf('/');
            return slash >= 0 ? trimmed.Substring(slash + 1) : trimmed;
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        // A TextAsset when a file exists (null otherwise); a plain Object request gives the
        // text asset when its file exists, else a blank prefab-like GameObject.
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null)
            {
                return null;
            }
            string key = path + "|" + systemTypeInstance.FullName;
            Object found;
            if (cache.TryGetValue(key, out found) && found)
            {
                return found;
            }
            found = Create(path, systemTypeInstance, FindTextFile(path));
            if (!ReferenceEquals(found, null))
            {
                cache[key] = found;
            }
            return found;
        }

        private static Object Create(string path, Type type, string textFile)
        {
            string name = LastSegment(path);
            if (type == typeof(TextAsset) || (type == typeof(Object) && textFile != null))
            {
                return textFile == null ? null : new TextAsset(name, File.ReadAllBytes(textFile));
            }
            // Non-text types always get a blank object here, even when nothing exists at the path.
            // Unity's Resources.Load returns null when no asset is found.
            return AssetFactory.Blank(type, name);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return Object.Cast<T>(LoadAll(path, typeof(T)));
        }

        // One object per file in the folder (named after the file), or none when it is missing.
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            List<Object> result = new List<Object>();
            string dir = Path.Combine(RootPath, path);
            if (!Directory.Exists(dir))
            {
                return result.ToArray();
            }
            string[] files = Directory.GetFiles(dir);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                if (file.EndsWith(".meta", StringComparison.Ordinal))
                {
                    continue;
                }
                string name = Path.GetFileNameWithoutExtension(file);
                string relative = path.TrimEnd('/') + "/" + name;
                Object item = systemTypeInstance == typeof(TextAsset) || systemTypeInstance == typeof(Object)
                    ? new TextAsset(name, File.ReadAllBytes(file))
                    : Load(relative, systemTypeInstance);
                if (!ReferenceEquals(item, null))
                {
                    result.Add(item);
                }
            }
            return result.ToArray();
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Returned already done. Unity's operation finishes over later frames.
            return new AsyncOperation { isDone = true, progress = 1f };
        }
    }

    internal static class AssetFactory
    {
        // A blank object of the asked type; GameObjects and components live on a prefab-like
        // GameObject that is not in the scene (Instantiate gives an active copy).
        internal static Object Blank(Type type, string name)
        {
            if (type == typeof(Object) || type == typeof(GameObject))
            {
                return BlankPrefab(name);
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract)
                {
                    return null;
                }
                GameObject prefab = BlankPrefab(name);
                return prefab.GetComponent(type);
            }
            if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null)
            {
                return null;
            }
            Object asset = (Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }

        internal static GameObject BlankPrefab(string name)
        {
            GameObject prefab = new GameObject(name, false, true);
            prefab.blank = true;
            return prefab;
        }
    }

    public class AssetBundle : Object
    {
        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            // The bytes are never read: any input gives a bundle named "bundle", whereas Unity
            // builds the bundle from them.
            return new AssetBundle { name = "bundle" };
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return LoadAsset(name, typeof(T)) as T;
        }

        public Object LoadAsset(string name, Type type)
        {
            // Any name gives an asset, an empty TextAsset here, whereas Unity's LoadAsset gives
            // null for a name the bundle does not hold.
            if (type == typeof(TextAsset))
            {
                return new TextAsset(name, new byte[0]);
            }
            return AssetFactory.Blank(type, name);
        }
    }
}
