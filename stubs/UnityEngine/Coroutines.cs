// Stand-in for the Unity engine: yield instructions, Coroutine and AsyncOperation as PlayerLoop resumes them.
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly string methodName;
        internal bool done;
        internal object waitFor;
        internal int readyFrame;
        internal float readyTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
        }
    }

    // A scene load in progress: progress stops at 0.9 until allowSceneActivation is true.
    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        internal int startFrame;

        public AsyncOperation()
        {
            allowSceneActivation = true;
        }

        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; }
    }
}
