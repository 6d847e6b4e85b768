using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Log lines of the server connection, with string.Format arguments.
    /// </summary>
    public static class DebugUtils
    {
        public static void Log(string message)
        {
            Debug.Log(message);
        }

        public static void LogWarning(string format, params object[] args)
        {
            Debug.LogWarning(args.Length == 0 ? format : string.Format(format, args));
        }
    }
}
