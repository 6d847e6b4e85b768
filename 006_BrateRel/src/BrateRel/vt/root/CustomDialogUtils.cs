namespace BrateRel.vt.root
{
    /// <summary>
    /// Dialog kinds of the custom message box.
    /// </summary>
    public static class CustomDialogUtils
    {
        /// <summary>
        /// one: a single OK button that runs the dialog's callback.
        /// </summary>
        public enum ButtonType
        {
            one
        }
    }
}
