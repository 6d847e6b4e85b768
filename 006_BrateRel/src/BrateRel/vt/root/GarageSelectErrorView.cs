/*
 * Shows and hides the garage selection error dialog by toggling its canvas. While the dialog is
 * open, clicks on the car limit canvas beneath it are blocked.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

namespace BrateRel.vt.root
{
    public class GarageSelectErrorView : GarageSelectErrorBaseView
    {
        public GarageSelectErrorView() { }

        internal void init()
        {
            initSelectView();
        }

        /// <summary>
        /// Undoes InitGarageLimitErroViewData: it hides the dialog and turns raycasts back on, so
        /// the car limit canvas takes input again.
        /// </summary>
        public void OnBackFromErro()
        {
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageSelectErrorCanvas, false);
            RootBaseModel.GarageCarLimitCanvas.GetComponent<GraphicRaycaster>().enabled = true;
        }

        public void InitGarageLimitErroViewData(GarageErroSelectModel erroModel)
        {
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageSelectErrorCanvas, true);
            RootBaseModel.GarageCarLimitCanvas.GetComponent<GraphicRaycaster>().enabled = false;
        }
    }
}
