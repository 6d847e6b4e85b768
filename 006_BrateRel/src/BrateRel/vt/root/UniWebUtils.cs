using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// The in-game web view. No browser is embedded here: opening and closing a page are logged,
    /// and hiding the view has nothing to hide.
    /// </summary>
    public class UniWebUtils : MonoSingleton<UniWebUtils>
    {
        private string currentUrl;

        public void OpenWebViewAtRect(string url, RectTransform displayPanel)
        {
            currentUrl = url;
            Debug.Log("WebView open: " + url);
        }

        public void HideWebView()
        {
        }

        public void CloseWebView()
        {
            if (currentUrl != null)
            {
                Debug.Log("WebView close: " + currentUrl);
            }
            currentUrl = null;
        }
    }
}
