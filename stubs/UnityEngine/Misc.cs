// Stand-in for the Unity engine: attributes, Input (no device: nothing pressed) and AndroidJNI
// (a single thread, always attached).
using System;

namespace UnityEngine
{
    public sealed class SerializeField : Attribute
    {
    }

    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    // No input device: the pointer stays at the origin and buttons read as not pressed.
    public static class Input
    {
        public static Vector3 mousePosition { get; }

        public static bool GetMouseButton(int button) { return false; }
    }

    public static class AndroidJNI
    {
        public static int AttachCurrentThread() { return 0; }
    }
}
