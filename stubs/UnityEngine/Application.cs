// Stand-in for the Unity engine: Application, platform and device facts (an Android player).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        Android = 11
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public static class Application
    {
        private static string persistentPath;

        /// <summary>
        /// Always Android in this stub, whatever machine runs it.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        // The player setting (the app's version name); the host sets it.
        public static string version { get; set; }
        public static string productName { get { return "BrateRel"; } }
        public static NetworkReachability internetReachability { get; set; }
        public static int targetFrameRate { get; set; }

        /// <summary>
        /// Here internetReachability can be set and starts as ReachableViaLocalAreaNetwork, whereas
        /// in Unity it is read-only and reports the device's actual network.
        /// </summary>
        static Application()
        {
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            targetFrameRate = -1;
        }

        // Host-settable; default a "BrateRel" folder under the system temp folder.
        public static string persistentDataPath
        {
            get
            {
                if (persistentPath == null)
                {
                    persistentPath = Path.Combine(Path.GetTempPath(), "BrateRel");
                }
                Directory.CreateDirectory(persistentPath);
                return persistentPath;
            }
            set
            {
                persistentPath = value;
                PlayerPrefs.ResetCache();
            }
        }

        public static int loadedLevel { get { return Scenes.activeIndex; } }

        public static void LoadLevel(string name)
        {
            Scenes.RequestLoad(name, false);
        }

        public static void LoadLevelAdditive(string name)
        {
            Scenes.RequestLoad(name, true);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return Scenes.RequestAsync(name);
        }

        /// <summary>
        /// Only logs the URL, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }

        // Writes nothing but an empty file under persistentDataPath, and logs.
        public static void CaptureScreenshot(string filename)
        {
            string path = Path.IsPathRooted(filename) ? filename : Path.Combine(persistentDataPath, filename);
            File.WriteAllBytes(path, new byte[0]);
            Debug.Log("Application.CaptureScreenshot: " + path);
        }

        public static bool isQuitting { get; private set; }

        /// <summary>
        /// Only sets isQuitting and logs, so the process keeps running, unlike Unity, which ends
        /// the player.
        /// </summary>
        public static void Quit()
        {
            isQuitting = true;
            Debug.Log("Application.Quit");
        }
    }

    public static class SystemInfo
    {
        // Stable per machine: a hash of the machine and user names.
        public static string deviceUniqueIdentifier
        {
            get
            {
                using (SHA1 sha = SHA1.Create())
                {
                    byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                    return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
                }
            }
        }
    }

    public enum ScreenOrientation
    {
        LandscapeLeft = 3,
        AutoRotation = 5
    }

    public static class Screen
    {
        static Screen()
        {
            // A fixed 1280 by 720 that the host can set, unlike Unity, where the screen size comes
            // from the device.
            width = 1280;
            height = 720;
            orientation = ScreenOrientation.LandscapeLeft;
        }

        public static int width { get; set; }
        public static int height { get; set; }
        public static ScreenOrientation orientation { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }

    public enum FullScreenMovieControlMode
    {
        CancelOnInput = 2
    }

    public enum FullScreenMovieScalingMode
    {
        AspectFit = 1
    }

    public static class Handheld
    {
        // No movie player: logs and returns at once, as if the movie had ended.
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            Debug.Log("Handheld.PlayFullScreenMovie: " + path);
            return true;
        }
    }

    public static class Caching
    {
        /// <summary>
        /// Deletes nothing and always returns true.
        /// </summary>
        public static bool CleanCache()
        {
            Debug.Log("Caching.CleanCache");
            return true;
        }
    }
}
