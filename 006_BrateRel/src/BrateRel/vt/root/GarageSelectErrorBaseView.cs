/*
 * Base view for the garage selection error dialog, holding the info text and the button label. Any
 * label not assigned in the inspector is found by its child path under the error canvas.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
    public class GarageSelectErrorBaseView : GarageBaseView
    {
        [SerializeField]
        private Text Info;
        [SerializeField]
        private Text ok;
        public GarageSelectErrorBaseView() { }
        /// <summary>
        /// Call this before using the labels. Only null fields are looked up, so inspector values
        /// are kept and repeated calls do no further lookups.
        /// </summary>
        protected void initSelectView()
        {
            if (Info == null)
            {
                Info = RootBaseModel.GarageSelectErrorCanvas.FindChild("Offset/BackGround/Contents/Info/BackGround/Text").GetComponent<Text>();
            }
            if (ok == null)
            {
                ok = RootBaseModel.GarageSelectErrorCanvas.FindChild("Offset/BackGround/Contents/Button/Button/Text").GetComponent<Text>();
            }
        }
    }
}
