/*
 * Thin wrappers over PlayerPrefs. The getters return the given default for a key that was never
 * saved. Each setter calls PlayerPrefs.Save right after writing, so the value is stored at once
 * instead of waiting for a later save.
 */
using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// PlayerPrefs access with a default for keys that were never saved.
    /// </summary>
    public static class PlayerPrefsUtils
    {
        public static int GetIntFromPlayerPrefs(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public static void SetIntToPlayerPrefs(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
            PlayerPrefs.Save();
        }

        public static string GetStringFromPlayerPrefs(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public static void SetStringToPlayerPrefs(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
            PlayerPrefs.Save();
        }
    }
}
