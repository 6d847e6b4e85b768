/*
 * Shared base for the garage sale dialog. initSaleView finds each serialized UI reference left
 * unassigned, by its path under the sale canvas. GaragePartsListViewBack applies a confirmed sale
 * to the player's data, and OnCloseButtonClick hides the dialog again. A sale adds salePrice to
 * profileInfo.userGold, deletes each sold unique id from the home model and from the list held by
 * the select view, refreshes that view and shows the result panel with the new gold. Closing hides
 * the dialog panels, turns input back on for the canvas the sale came from, and destroys the
 * preview rows. initSaleView must run first, since both other methods use the transforms it finds.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
    public class GarageSaleBaseView : GarageBaseView
    {
        [SerializeField]
        protected Image carIcon;

        [SerializeField]
        protected Text infoText;

        [SerializeField]
        protected Text infoValue;

        [SerializeField]
        protected Text before;

        [SerializeField]
        protected Text arrow;

        [SerializeField]
        protected Text after;

        [SerializeField]
        protected Text calcel;

        [SerializeField]
        protected Text ok;

        [SerializeField]
        protected Transform machineSaleTitle;

        [SerializeField]
        protected Transform PartsSaleTitle;

        [SerializeField]
        protected Transform machineListSaleTitle;

        [SerializeField]
        protected Transform PartsSaleListTitle;

        [SerializeField]
        protected Transform selectNoMachine;

        [SerializeField]
        protected Transform bulkOffsetTransform;

        [SerializeField]
        protected Text messageText;

        [SerializeField]
        protected Text beforeGold;

        [SerializeField]
        protected Text afterGold;

        [SerializeField]
        protected Text salePrice;

        [SerializeField]
        protected Transform resultOffsetTransform;

        [SerializeField]
        protected Text userGold;

        [SerializeField]
        protected Transform selectSellDataList;

        [SerializeField]
        protected Transform partsInfoTransform;

        [SerializeField]
        private GarageSaleModel mSaleModel = new GarageSaleModel();

        /// <summary>
        /// Private, so a subclass's field of the same name is a separate value; this copy is only
        /// written by GaragePartsListViewBack and read by OnCloseButtonClick in this class.
        /// </summary>
        [SerializeField]
        private GarageSaleParams mGarageSale = new GarageSaleParams();

        /// <summary>
        /// Each reference is looked up only while it is still null, so values set in the Inspector
        /// are kept. bulkOffsetTransform and resultOffsetTransform are resolved before the fields
        /// searched beneath them; if they came later, those searches would call FindChild on a null
        /// transform whenever the panels were not assigned.
        /// </summary>
        protected void initSaleView()
        {
            if (carIcon == null)
            {
                carIcon = RootBaseModel.GarageSaleCanvas.FindChild("Offset/BackGround/Windows/CarWindow/Back/Mask/Icon").GetComponent<Image>();
            }
            if (infoText == null)
            {
                infoText = RootBaseModel.GarageSaleCanvas.FindChild("Offset/BackGround/Windows/SellInfoTitle/Title").GetComponent<Text>();
            }
            if (infoValue == null)
            {
                infoValue = RootBaseModel.GarageSaleCanvas.FindChild("Offset/BackGround/Windows/SellInfoValue/Value").GetComponent<Text>();
            }
            if (before == null)
            {
                before = RootBaseModel.GarageSaleCanvas.FindChild("Offset/BackGround/Windows/OwnGold/Window/Contents/Before/Icon/Text").GetComponent<Text>();
            }
            if (after == null)
            {
                after = RootBaseModel.GarageSaleCanvas.FindChild("Offset/BackGround/Windows/OwnGold/Window/Contents/After/Icon/Text").GetComponent<Text>();
            }
            if (calcel == null)
            {
                calcel = RootBaseModel.GarageSaleCanvas.FindChild("Offset/BackGround/Windows/Buttons/Cancel/Button/Text").GetComponent<Text>();
            }
            if (ok == null)
            {
                ok = RootBaseModel.GarageSaleCanvas.FindChild("Offset/BackGround/Windows/Buttons/OK/Button/Text").GetComponent<Text>();
            }
            if (machineSaleTitle == null)
            {
                machineSaleTitle = RootBaseModel.GarageSaleCanvas.FindChild("Offset/BackGround/Windows/Title/MachineSale");
            }
            if (PartsSaleTitle == null)
            {
                PartsSaleTitle = RootBaseModel.GarageSaleCanvas.FindChild("Offset/BackGround/Windows/Title/PartsSale");
            }
            if (machineListSaleTitle == null)
            {
                machineListSaleTitle = RootBaseModel.GarageSaleCanvas.FindChild("BulkOffset/BackGround/Windows/Title/MachineSale");
            }
            if (PartsSaleListTitle == null)
            {
                PartsSaleListTitle = RootBaseModel.GarageSaleCanvas.FindChild("BulkOffset/BackGround/Windows/Title/PartsSale");
            }
            if (bulkOffsetTransform == null)
            {
                bulkOffsetTransform = RootBaseModel.GarageSaleCanvas.FindChild("BulkOffset");
            }
            if (resultOffsetTransform == null)
            {
                resultOffsetTransform = RootBaseModel.GarageSaleCanvas.FindChild("ResultOffset");
            }
            // These lookups are relative to BulkOffset rather than the canvas root, so the same
            // sub-paths used under Offset point to the bulk panel's copies.
            if (selectSellDataList == null)
            {
                selectSellDataList = bulkOffsetTransform.FindChild("BackGround/Windows/Contents");
            }
            if (messageText == null)
            {
                messageText = bulkOffsetTransform.FindChild("BackGround/Windows/Info/Text").GetComponent<Text>();
            }
            if (beforeGold == null)
            {
                beforeGold = bulkOffsetTransform.FindChild("BackGround/Windows/OwnGold/Window/Contents/Before/Icon/Text").GetComponent<Text>();
            }
            if (afterGold == null)
            {
                afterGold = bulkOffsetTransform.FindChild("BackGround/Windows/OwnGold/Window/Contents/After/Icon/Text").GetComponent<Text>();
            }
            if (salePrice == null)
            {
                salePrice = bulkOffsetTransform.FindChild("BackGround/Windows/SalePrice/Text").GetComponent<Text>();
            }
            // Found under ResultOffset, the panel shown once a sale has been applied.
            if (userGold == null)
            {
                userGold = resultOffsetTransform.FindChild("BackGround/Window/OwnGold/Window/Icon/Text").GetComponent<Text>();
            }
            // The single-item Offset panel; OnCloseButtonClick hides it along with the bulk and
            // result panels.
            if (partsInfoTransform == null)
            {
                partsInfoTransform = RootBaseModel.GarageSaleCanvas.FindChild("Offset");
            }
        }

        /// <summary>
        /// Raises the close button click event.
        /// </summary>
        public void OnCloseButtonClick()
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            ComponentUtils.SetActiveTransform(bulkOffsetTransform, false);
            ComponentUtils.SetActiveTransform(resultOffsetTransform, false);
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageSaleCanvas, false);
            ComponentUtils.SetActiveTransform(partsInfoTransform, false);
            // Turns raycasting back on for the canvas behind the dialog, chosen by the detail type
            // stored by the last GaragePartsListViewBack. Machine change and machine sale share
            // one canvas and the two parts types share another. Any other type leaves both
            // unchanged.
            if (mGarageSale.detalType == GarageDetailType.MachineChangeView ||
               mGarageSale.detalType == GarageDetailType.MachineSaleView)
            {
                RootBaseModel.GarageCarSaleComposeListCanvas.GetComponent<GraphicRaycaster>().enabled = true;
            }
            else if (mGarageSale.detalType == GarageDetailType.PartsListView ||
                     mGarageSale.detalType == GarageDetailType.PartsComposeView)
            {
                RootBaseModel.GaragePartDetailCanvas.GetComponent<GraphicRaycaster>().enabled = true;
            }

            // Destroy is deferred to the end of the frame, so childCount stays the same while the
            // loop runs; each existing row is visited once and removed afterwards.
            if (selectSellDataList.childCount != 0)
            {
                for (int i = 0; i < selectSellDataList.childCount; i++)
                {
                    Destroy(selectSellDataList.GetChild(i).gameObject);
                }
            }
        }

        /// <summary>
        /// The branch is chosen by SaleModel.detalType, not by garageSale, which is only stored for
        /// a later close. Gold is credited before the lists are trimmed and is then shown on the
        /// result panel: with userGold 1000 and salePrice 250, it reads 1250.
        /// </summary>
        public void GaragePartsListViewBack(GarageSaleParams garageSale, GarageSaleModel SaleModel)
        {
             HomeCarModelInfo mHomeCarModelInfo = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo;
            mGarageSale = garageSale;

            if (SaleModel.detalType == GarageDetailType.MachineSaleView)
            {
                ComponentUtils.SetActiveTransform(bulkOffsetTransform, true);

                // Both branches look on the object named GarageSelectView, each for its own
                // component type.
                GarageMachineMainSelectView needView = RootBaseModel.GarageViewRoot.FindChild("GarageSelectView").GetComponent<GarageMachineMainSelectView>();
                GarageMachineSelectModel garageMachineInfo= needView.GetCarSelectedInfo();
                HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold += SaleModel.salePrice;
                var tempIDList = SaleModel.saleSelectParams.selectedUniqueId;
                // Each id is searched separately in both lists; an id missing from a list removes
                // nothing there, so an unknown or repeated id is skipped.
                for (int i = 0; i < tempIDList.Count; i++)
                {
                    AllMachine delData = mHomeCarModelInfo.allMachineList.FirstOrDefault(x => x.uniqueId == tempIDList[i]);
                    AllMachine tempData = garageMachineInfo.garageMachineList.FirstOrDefault(x => x.uniqueId == tempIDList[i]);

                    if(delData!=null)
                        mHomeCarModelInfo.allMachineList.Remove(delData);
               
                    if(tempData!=null)
                        garageMachineInfo.garageMachineList.Remove(tempData);
                }

                // Rebuilds the select view from the trimmed list so sold machines disappear from
                // it.
                needView.ResetGarageSelectView(garageMachineInfo);

                ComponentUtils.SetActiveTransform(resultOffsetTransform, true);
                userGold.text = HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold.ToString();

            }
            else
            {
                // Every detail type other than MachineSaleView is handled as a parts sale.
                ComponentUtils.SetActiveTransform(bulkOffsetTransform, true);
                HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold += SaleModel.salePrice;
                var tempIDList = SaleModel.saleSelectParams.selectedUniqueId;
                GaragePartsListView partsListView = RootBaseModel.GarageViewRoot.FindChild("GarageSelectView").GetComponent<GaragePartsListView>();
                GaragePartsListModel garagePartsListInfo = partsListView.GetPartsListInfo();

                for (int i = 0; i < tempIDList.Count; i++)
                {
                    AllParts delData = mHomeCarModelInfo.allPartsList.FirstOrDefault(x => x.uniqueId == tempIDList[i]);

                    // A part is removed from selctPartsList only when it was found in
                    // allPartsList, using that same instance.
                    if (delData != null)
                    {
                        mHomeCarModelInfo.allPartsList.Remove(delData);
                        garagePartsListInfo.selctPartsList.Remove(delData);
                    }
                }

                // Redraws the parts list without the sold parts before the result panel appears.
                partsListView.ResetGaragePartsListViewData(garagePartsListInfo);
                ComponentUtils.SetActiveTransform(resultOffsetTransform, true);
                userGold.text = HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold.ToString();
            }
        }
    }
}
