using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// The tutorial hints shown over a screen (a hint names the screen step, e.g.
    /// "garagePartComposeView5"). Their prefab does not ship: a hint is logged.
    /// </summary>
    public static class TutorialModelView
    {
        /// <summary>
        /// True while a hint pop-up window is open.
        /// </summary>
        public static bool pupUpWondow;

        public static void TutorialView(string viewName)
        {
            Debug.Log("Tutorial hint: " + viewName);
        }
    }
}
