namespace BrateRel.vt.root
{
    /// <summary>
    /// The tutorial hint overlays shown over a screen; a hint is named by its screen step, the
    /// PlayerPrefs key and prefab name of TutorialLoad (e.g. "garagePartComposeView5").
    /// </summary>
    public static class TutorialModelView
    {
        /// <summary>
        /// True while a hint pop-up window is open: set by the last hint asked for.
        /// </summary>
        public static bool pupUpWondow;

        /// <summary>
        /// Shows the hint when its key is on (TutorialLoad.CheckIsOn); the overlay clears a
        /// one-shot key as it appears.
        /// </summary>
        public static void TutorialView(string viewName)
        {
            pupUpWondow = TutorialLoad.CheckIsOn(viewName) && TutorialLoad.SetInstantTotorialObject(viewName) != null;
        }
    }
}
