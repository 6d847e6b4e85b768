using strange.extensions.mediation.impl;

namespace BrateRel.vt.root
{
    /// <summary>
    /// The tutorial's managing view. Tutorial is true while the tutorial runs.
    /// </summary>
    public class TutorialManageView : EventView
    {
        public static bool Tutorial;
    }
}
