// Stand-in for the Unity engine's Java bridge (AndroidJavaClass, AndroidJavaObject) and for the
// Android device classes the game reaches through it: UnityPlayer's current activity (its UI thread,
// its clipboard, its package's version name) and ClipData. A Java class is the C# class of the same
// full name in any loaded assembly (the SDKs' native sides are in stubs/Plugins); an AndroidJavaObject
// passed as an argument reaches it as the object it wraps.
using System;
using System.Reflection;
using android.app;
using android.content;
using android.content.pm;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        private readonly Type type;
        private readonly object instance;

        internal AndroidJavaObject(Type type, object instance)
        {
            this.type = type;
            this.instance = instance;
        }

        public T Call<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(instance, methodName, args)); }
        public void Call(string methodName, params object[] args) { Invoke(instance, methodName, args); }
        public T Get<T>(string fieldName) { return Wrap<T>(type.GetField(fieldName).GetValue(instance)); }
        public T GetStatic<T>(string fieldName) { return Wrap<T>(type.GetField(fieldName).GetValue(null)); }
        public T CallStatic<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(null, methodName, args)); }
        public void CallStatic(string methodName, params object[] args) { Invoke(null, methodName, args); }

        private object Invoke(object target, string methodName, object[] args)
        {
            MethodInfo method = type.GetMethod(methodName, BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance));
            if (method == null)
            {
                throw new MissingMethodException(type.FullName, methodName);
            }
            object[] values = Array.ConvertAll(args, a => a is AndroidJavaObject ? ((AndroidJavaObject)a).instance : a);
            return method.Invoke(target, values);
        }

        private static T Wrap<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return value == null ? default(T) : (T)(object)new AndroidJavaObject(value.GetType(), value);
            }
            return (T)value;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(Find(className), null)
        {
        }

        private static Type Find(string className)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(className);
                if (type != null)
                {
                    return type;
                }
            }
            throw new TypeLoadException("java.lang.ClassNotFoundException: " + className);
        }
    }
}

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static readonly Activity currentActivity = new Activity();
    }
}

namespace android.app
{
    public class Activity
    {
        private readonly ClipboardManager clipboard = new ClipboardManager();

        // There is one thread: the runnable runs at once.
        public void runOnUiThread(UnityEngine.AndroidJavaRunnable runnable)
        {
            runnable();
        }

        public object getSystemService(string name)
        {
            return name == "clipboard" ? clipboard : null;
        }

        public PackageManager getPackageManager()
        {
            return new PackageManager();
        }

        public string getPackageName()
        {
            return UnityEngine.Application.productName;
        }
    }
}

namespace android.content
{
    public class ClipData
    {
        public string text;

        public static ClipData newPlainText(string label, string text)
        {
            return new ClipData { text = text };
        }
    }

    // Logs the clip, so the host sees what was copied.
    public class ClipboardManager
    {
        public void setPrimaryClip(ClipData clip)
        {
            UnityEngine.Debug.Log("clipboard: " + clip.text);
        }
    }
}

namespace android.content.pm
{
    // This app's package only: its version name is the player's version setting.
    public class PackageManager
    {
        public PackageInfo getPackageInfo(string packageName, int flags)
        {
            return new PackageInfo { versionName = UnityEngine.Application.version };
        }
    }

    public class PackageInfo
    {
        public string versionName;
    }
}
