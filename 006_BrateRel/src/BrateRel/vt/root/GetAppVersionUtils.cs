/*
 * Reads the app's versionName through Unity's Java bridge: the current activity, then its package
 * manager, then the package info for its own package name. It needs an Android runtime.
 */
using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// The app's version name, as the device's package manager gives it.
    /// </summary>
    public static class GetAppVersionUtils
    {
        public static string GetAppVersionName_Android()
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject packageManager = activity.Call<AndroidJavaObject>("getPackageManager");
            // Flags 0 requests the plain package info, which already carries versionName.
            AndroidJavaObject packageInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo", activity.Call<string>("getPackageName"), 0);
            return packageInfo.Get<string>("versionName");
        }
    }
}
