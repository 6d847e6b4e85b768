using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// The in-game web view. No browser is embedded here: the page asked for is recorded and
    /// logged, and stays "open" until closed.
    /// </summary>
    public class UniWebUtils : MonoSingleton<UniWebUtils>
    {
        public string CurrentUrl { get; private set; }

        public bool IsVisible { get; private set; }

        public void OpenWebViewAtRect(string url, RectTransform displayPanel)
        {
            CurrentUrl = url;
            IsVisible = true;
            Debug.Log("WebView open: " + url);
        }

        public void HideWebView()
        {
            IsVisible = false;
        }

        public void CloseWebView()
        {
            if (CurrentUrl != null)
            {
                Debug.Log("WebView close: " + CurrentUrl);
            }
            CurrentUrl = null;
            IsVisible = false;
        }
    }
}
