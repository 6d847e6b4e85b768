// Stand-in for the Unity engine: Debug logging to standard output with a level word.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        private static void Write(string word, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            // No stack trace is printed, unlike Unity, whose log entries carry one.
            Console.Out.WriteLine("[" + word + "] " + text);
        }

        public static void Log(object message) { Write("Log", message); }
        public static void LogWarning(object message) { Write("Warning", message); }
        public static void LogError(object message) { Write("Error", message); }

        public static void LogException(Exception exception)
        {
            Write("Exception", exception);
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }
}
