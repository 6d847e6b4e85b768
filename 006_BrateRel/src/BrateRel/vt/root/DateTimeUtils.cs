using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Time texts and countdowns.
    /// </summary>
    public static class DateTimeUtils
    {
        /// <summary>
        /// Seconds as "mm:ss" (the fraction dropped); a negative time shows as 00:00.
        /// </summary>
        public static string GetMinSecTime(float seconds)
        {
            int whole = Mathf.Max(0, Mathf.FloorToInt(seconds));
            return string.Format("{0:00}:{1:00}", whole / 60, whole % 60);
        }

        /// <summary>
        /// A run time as "mm:ss.ff" (hundredths).
        /// </summary>
        public static string GetMinRunSecTime(float seconds)
        {
            int hundredths = Mathf.Max(0, Mathf.FloorToInt(seconds * 100f));
            return string.Format("{0:00}:{1:00}.{2:00}", hundredths / 6000, hundredths / 100 % 60, hundredths % 100);
        }

        /// <summary>
        /// The time left after this frame, counting down at speed seconds per second.
        /// </summary>
        public static float CountDownSecond(float time, float speed)
        {
            return time - Time.deltaTime * speed;
        }
        /// <summary>
        /// Seconds left as "mm:ss" (vitality recovery, gacha limits); 0 or less shows 00:00.
        /// </summary>
        public static string GetRemainTime(int seconds)
        {
            return GetMinSecTime(seconds);
        }

        /// <summary>
        /// Seconds left as "h:mm:ss" (missions, events); 0 or less shows 0:00:00.
        /// </summary>
        public static string GetRemainingTime(int seconds)
        {
            int left = Mathf.Max(0, seconds);
            return string.Format("{0}:{1:00}:{2:00}", left / 3600, left / 60 % 60, left % 60);
        }

        /// <summary>
        /// The time left until hours after startTime, with the server's time taken as serverTime
        /// plus elapsedSeconds: "h:mm:ss", or "0" once it has passed (or a time does not parse).
        /// </summary>
        public static string TargetTimeCount(string startTime, string serverTime, int elapsedSeconds, int hours)
        {
            System.DateTime start;
            System.DateTime server;
            if (!System.DateTime.TryParse(startTime, out start) || !System.DateTime.TryParse(serverTime, out server))
            {
                return "0";
            }
            int left = (int)(start.AddHours(hours) - server.AddSeconds(elapsedSeconds)).TotalSeconds;
            return left <= 0 ? "0" : GetRemainingTime(left);
        }
    }
}
