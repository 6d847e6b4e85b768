using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// The loading and download dialogs. Their prefabs do not ship, so showing and hiding them is
    /// logged and their progress has nothing to draw on.
    /// </summary>
    public static class LoadingDialogUtils
    {
        private static bool loadingActive;

        private static bool downloadActive;

        public static void ActiveLoading(bool active)
        {
            if (active != loadingActive)
            {
                Debug.Log(active ? "Loading..." : "Loading done");
            }
            loadingActive = active;
        }

        public static void ActiveDownload(bool active)
        {
            if (active != downloadActive)
            {
                Debug.Log(active ? "Downloading..." : "Download done");
            }
            downloadActive = active;
        }

        public static void SetLoadingPercentage(int percentage)
        {
        }

        public static void SetDownloadCount(int count, int total)
        {
        }
    }
}
