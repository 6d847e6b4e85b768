/*
 * Drives one garage sale from preview to result. InitSaleSellViewData stores the incoming
 * GarageSaleModel, clears old rows and fills the bulk panel with one row per selected machine or
 * part, plus the current gold, the price and the gold after the sale. OnStartUpdateSale sends the
 * stored model out as a GarageSaleUpdate request. SaleSuccessBack, called once the sale succeeds,
 * hands that model to the base class, which updates the data. This class keeps its own mSaleModel
 * and mGarageSale, separate from the base class's private fields with the same names.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using System.Linq;

namespace BrateRel.vt.root
{
    public class GarageSaleView : GarageSaleBaseView
    {
        /// <summary>
        /// Set by InitSaleSellViewData; without a preview first, OnStartUpdateSale and
        /// SaleSuccessBack use this empty default model.
        /// </summary>
        private GarageSaleModel mSaleModel = new GarageSaleModel();

        private GarageSaleParams mGarageSale = new GarageSaleParams();

        /// <summary>
        /// Must run before the preview, close and success paths, which all use references that
        /// initSaleView resolves.
        /// </summary>
        internal void init()
        {
            initSaleView();
        }

        public void SaleSuccessBack()
        {
            GaragePartsListViewBack(mGarageSale, mSaleModel);
        }

        /// <summary>
        /// Raises the start update sale event.
        /// </summary>
        public void OnStartUpdateSale() 
        {
            dispatcher.Dispatch(GarageViewMediaEvent.GarageSaleUpdate, mSaleModel);
        }

        /// <summary>
        /// Raises the close button click event.
        /// </summary>
        public new void OnCloseButtonClick()
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            ComponentUtils.SetActiveTransform(bulkOffsetTransform, false);
            ComponentUtils.SetActiveTransform(resultOffsetTransform, false);
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageSaleCanvas, false);
            ComponentUtils.SetActiveTransform(partsInfoTransform, false);
            if (mGarageSale.detalType == GarageDetailType.MachineSaleView)
            {
                RootBaseModel.GarageCarSaleComposeListCanvas.GetComponent<GraphicRaycaster>().enabled = true;
            }
            else if (mGarageSale.detalType == GarageDetailType.PartsListView ||
                mGarageSale.detalType == GarageDetailType.PartsComposeView)
            {
                RootBaseModel.GaragePartDetailCanvas.GetComponent<GraphicRaycaster>().enabled = true;
            }
            else if (mGarageSale.detalType == GarageDetailType.PartsSaleView)
            {
                RootBaseModel.GarageCommonSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
            }

            if (selectSellDataList.childCount != 0)
            {
                for (int i = 0; i < selectSellDataList.childCount; i++)
                {
                    Destroy(selectSellDataList.GetChild(i).gameObject);
                }
            }
        }

        public void InitSaleSellViewData(GarageSaleModel SaleModel)
        {
            mSaleModel = SaleModel;
            // Only detalType is copied here; saleSelectParams is copied inside the matching branch
            // below.
            mGarageSale.detalType = SaleModel.detalType;
            if (selectSellDataList.childCount != 0)
            {
                for (int i = 0; i < selectSellDataList.childCount; i++)
                {
                    Destroy(selectSellDataList.GetChild(i).gameObject);
                }
            }
            // Raycasting on the sale canvas is enabled before the canvas is shown, so the dialog
            // accepts input.
            RootBaseModel.GarageSaleCanvas.GetComponent<GraphicRaycaster>().enabled = true;
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageSaleCanvas, true);


            // Any other detail type leaves the canvas shown with no rows and no gold values filled
            // in.
            if (mGarageSale.detalType == GarageDetailType.MachineSaleView)
            {
                ComponentUtils.SetActiveTransform(machineListSaleTitle, true);
                ComponentUtils.SetActiveTransform(PartsSaleListTitle, false);

                mGarageSale.saleSelectParams = SaleModel.saleSelectParams;

                GameObject prefab1 = Resources.Load<GameObject>("Prefabs/Garage/Common/SelectSellData");
                var tempIDList= mGarageSale.saleSelectParams.selectedUniqueId;
                if (tempIDList != null && tempIDList.Count != 0)
                {
                    for (int i = 0; i < tempIDList.Count; i++)
                    {
                        GameObject obj1 = (GameObject)Instantiate(prefab1, Vector3.zero, Quaternion.identity);
                        AllMachine tempData = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allMachineList.FirstOrDefault(x => x.uniqueId == tempIDList[i]);
                        obj1.transform.FindChild("Background/Image").GetComponent<Image>().sprite = RootManageSingleton.Instance().GetCarSprite(
                            tempData.machineId,
                            "sprite",
                            7
                            );
                        // Star j is shown when rarity is at least j: rarity 3 shows Star1 to Star3
                        // and hides Star4 and Star5.
                        for (int j = 1; j <= 5; j++)
                        {
                            ComponentUtils.SetActiveTransform(obj1.transform.FindChild(new StringBuilder("Background/Rare/Star").Append(j).ToString()), tempData.rarity >= j);
                        }
                        // With worldPositionStays false, the row keeps the prefab's local
                        // position, rotation and scale under the list.
                        obj1.transform.SetParent(selectSellDataList, false);
                    }
                    // The bulk panel is shown only when at least one id was selected.
                    ComponentUtils.SetActiveTransform(bulkOffsetTransform, true);
                }

                salePrice.text = mSaleModel.salePrice.ToString();
                beforeGold.text = HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold.ToString();
                // Preview only; userGold itself changes in GaragePartsListViewBack. With 1000 gold
                // and a price of 250, this shows 1250.
                afterGold.text = (HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold + mSaleModel.salePrice).ToString();
                // The label's placeholder receives the number of selected ids.
                messageText.text = string.Format(LabelUtils.GetLabel("Garage_00000048"), tempIDList.Count.ToString());
            }
            else if (mGarageSale.detalType == GarageDetailType.PartsSaleView)
            {
                ComponentUtils.SetActiveTransform(machineListSaleTitle, false);
                ComponentUtils.SetActiveTransform(PartsSaleListTitle, true);

                Debug.Log ("Sale Parts");

                mGarageSale.saleSelectParams = SaleModel.saleSelectParams;
                GameObject prefab1 = Resources.Load<GameObject>("Prefabs/Garage/Common/SelectSellPartData");
                var tempIDList= mGarageSale.saleSelectParams.selectedUniqueId;
                if (tempIDList != null && tempIDList.Count != 0)
                {
                    for (int i = 0; i < tempIDList.Count; i++)
                    {
                        GameObject obj1 = (GameObject)Instantiate(prefab1, Vector3.zero, Quaternion.identity);
                        AllParts tempData = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList.FirstOrDefault(x => x.uniqueId == tempIDList[i]);

                        // Parts pass their own type as the last argument, where the machine branch
                        // passes a fixed value.
                        obj1.transform.FindChild("Background/Image").GetComponent<Image>().sprite = RootManageSingleton.Instance().GetCarSprite(
                            tempData.partsId,
                            "sprite",
                            tempData.type
                            );
                         
                        for (int j = 1; j <= 5; j++)
                        {
                            ComponentUtils.SetActiveTransform(obj1.transform.FindChild(new StringBuilder("Background/Rare/Star").Append(j).ToString()), tempData.rarity >= j);
                        }
                        obj1.transform.SetParent(selectSellDataList, false);
                    }
                    ComponentUtils.SetActiveTransform(bulkOffsetTransform, true);
                }

                salePrice.text = mSaleModel.salePrice.ToString();
                beforeGold.text = HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold.ToString();
                afterGold.text = (HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold + mSaleModel.salePrice).ToString();
                messageText.text = string.Format(LabelUtils.GetLabel("Garage_00000048"), tempIDList.Count.ToString());
            }
        }
    }
}
