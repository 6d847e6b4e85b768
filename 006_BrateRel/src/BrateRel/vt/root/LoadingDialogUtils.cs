using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// The loading and download dialogs. Their prefabs do not ship, so only their state is kept:
    /// shown or not, the progress percentage and the download count.
    /// </summary>
    public static class LoadingDialogUtils
    {
        public static bool IsLoadingActive { get; private set; }

        public static bool IsDownloadActive { get; private set; }

        public static int LoadingPercentage { get; private set; }

        public static int DownloadedCount { get; private set; }

        public static int DownloadTotal { get; private set; }

        public static void ActiveLoading(bool active)
        {
            if (active != IsLoadingActive)
            {
                Debug.Log(active ? "Loading..." : "Loading done");
            }
            IsLoadingActive = active;
            if (active)
            {
                LoadingPercentage = 0;
            }
        }

        public static void ActiveDownload(bool active)
        {
            if (active != IsDownloadActive)
            {
                Debug.Log(active ? "Downloading..." : "Download done");
            }
            IsDownloadActive = active;
        }

        public static void SetLoadingPercentage(int percentage)
        {
            LoadingPercentage = percentage;
        }

        public static void SetDownloadCount(int count, int total)
        {
            DownloadedCount = count;
            DownloadTotal = total;
        }
    }
}
