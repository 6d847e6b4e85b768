using System;
using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Message boxes and the busy indicator. Their prefabs do not ship: a dialog is logged and kept
    /// open in these fields until its button is pressed (PressButton) or it is closed.
    /// </summary>
    public static class NavigationDialogUtils
    {
        public static string DialogTitle { get; private set; }

        public static string DialogMessage { get; private set; }

        public static bool IsDialogOpen { get; private set; }

        public static bool IsIndicatorActive { get; private set; }

        private static Action dialogCallback;

        public static void OpenCustomMessageBox(CustomDialogUtils.ButtonType type, string title, string message, Action onButton)
        {
            Open(title, message, onButton);
        }

        public static void ShowMessageBoxOneButton(string title, string message, string buttonText, Action onButton)
        {
            Open(title, message, onButton);
        }

        /// <summary>
        /// The lack dialog over a canvas; its button goes to the shop.
        /// </summary>
        public static void OpenCustomLackMessageBox(CustomLackDialogUtils.LackType type, string message, Transform canvas, Action onShop)
        {
            Open(type.ToString(), message, onShop);
        }

        public static void CloseCustomMessageBox()
        {
            IsDialogOpen = false;
            dialogCallback = null;
        }

        /// <summary>
        /// The player's tap on the open dialog's button: the dialog closes, then its callback runs.
        /// </summary>
        public static void PressButton()
        {
            Action callback = dialogCallback;
            CloseCustomMessageBox();
            if (callback != null)
            {
                callback();
            }
        }

        /// <summary>
        /// Returns false while the indicator is already shown, so a second request is not sent.
        /// </summary>
        public static bool StartActiveIndicator(MonoBehaviour owner)
        {
            if (IsIndicatorActive)
            {
                return false;
            }
            IsIndicatorActive = true;
            return true;
        }

        public static void StopActiveIndicator()
        {
            IsIndicatorActive = false;
        }

        private static void Open(string title, string message, Action onButton)
        {
            DialogTitle = title;
            DialogMessage = message;
            IsDialogOpen = true;
            dialogCallback = onButton;
            Debug.Log("Dialog: " + (string.IsNullOrEmpty(title) ? "" : title + ": ") + message);
        }
    }
}
