/*
 * Drives a garage parts screen that shows the player's parts as a row of buttons under three tabs:
 * list, sell and compose. InitGaragePartsListViewData caches the incoming parts sorted by rarity
 * and builds one button per part; tab switches, sorting and ResetGaragePartsListViewData then
 * refill those same buttons through RsetPartsListView. Each redraw checks parts against snapshots
 * of the current car's deck parts and the pending garage change's deck parts. On the sell tab,
 * taps toggle up to ten parts into saleSelectParams with numbered badges and a running gold total
 * in tempPric, which OnSaleParts hands on. OnBackGarageView removes the listeners that building
 * adds.
 */
using Telravel.Core;
using Telravel.Json;
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;
using Telravel.Http;
using BrateRel.vt.root;
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
    /// <summary>
    /// GaragePartsListView
    /// </summary>
    public class GaragePartsListView : GaragePartsListBaseView
    {
        /// <summary>
        /// mCachePartsListModel cache
        /// </summary>
        private GaragePartsListModel mCachePartsListModel = new GaragePartsListModel();

        /// <summary>
        /// Garageの移動タイプ
        /// </summary>
        private GarageDetailType type;

        /// <summary>
        /// deckPartsList
        /// </summary>
        private List<DeckParts> deckPartsList;

        /// <summary>
        /// selectedParts
        /// </summary>
        private List<DeckParts> selectedParts;
        /// <summary>
        /// UserMaxSelectCount
        /// </summary>
        private int UserMaxSelectCount = 10;

        /// <summary>
        /// GaragePartsListModel
        /// </summary>
        /// <returns></returns>
        public GaragePartsListModel GetPartsListInfo()
        {
            // Returns the cached model object itself, so a caller holding it sees whatever list
            // later sorts and resets put into selctPartsList.
            return mCachePartsListModel;
        }

        /// <summary>
        /// init
        /// </summary>
        internal void init()
        {
            // Init data
            this.initSelectView();
        }

        /// <summary>
        /// ガレージ画面へ戻る
        /// </summary>
        public void OnBackGarageView()
        {
            // SE
            dispatcher.Dispatch("PlaySE", "SE047");
            // Hide canvas
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageCommonSelectCanvas, false);

            // Clicks on the garage canvas beneath are turned back on before control returns to it.
            RootBaseModel.GarageCanvas.GetComponent<GraphicRaycaster>().enabled = true;
            TransformScrollInit(GarageListType.None);

            // Change click listener
            sortButton.GetComponent<Button>().onClick.RemoveListener(this.OnSortButtonClick);
            // Removes the two listeners that CreatePartsListView adds; without this, each later
            // opening would add another listener and the handlers would run more than once per
            // click.
            closeButton.GetComponent<Button>().onClick.RemoveListener(this.OnBackGarageView);

            ComponentUtils.SetActiveTransform(this.selectNoParts, false);
            ComponentUtils.SetActiveTransform(this.partList, false);

            // Rebuilds the garage view from the pending garage change info, so changes made on
            // this screen show there.
            RootBaseModel.GarageViewRoot.FindChild("GarageView").
                GetComponent<GarageView>().InitGarageViewData(
                HomeManageSingleton.Instance().homeCarGarageChangeInfo);
        }

        /// <summary>
        /// OnGaragePartsListCompose
        /// </summary>
        public void OnGaragePartsListCompose(string uniqueId, string partId, string type)
        {
            // Blocks clicks on this screen while the compose view opens; only the unique id
            // travels with the event.
            RootBaseModel.GarageCommonSelectCanvas.GetComponent<GraphicRaycaster>().enabled = false;

            dispatcher.Dispatch(GarageViewMediaEvent.GaragePartComposeView, uniqueId);
        }

        /// <summary>
        /// OnGaragePartsListDetail
        /// </summary>
        public void OnGaragePartsListDetail(string uniqueId, string partId, string type)
        {
            // SE
            dispatcher.Dispatch("PlaySE", "SE047");
            // Blocks clicks on this screen the same way before the detail view opens.
            RootBaseModel.GarageCommonSelectCanvas.GetComponent<GraphicRaycaster>().enabled = false;

            GaragePartDetailModel garagePartDetailModel = new GaragePartDetailModel();

            // Marks the parts list as the source view in the model sent with the event.
            garagePartDetailModel.FromPartType = GarageDetailType.PartsListView;
            garagePartDetailModel.uniqueId = uniqueId;
            dispatcher.Dispatch(GarageViewMediaEvent.GaragePartDetailView,
                garagePartDetailModel);
        }

        /// <summary>
        /// OnGaragePartsSellSelect
        /// </summary>
        public void OnGaragePartsSellSelect(string uniqueId)
        {
            // SE
            dispatcher.Dispatch("PlaySE", "SE047");

            Transform tmpTransform = null;
            string textuuid = string.Empty;
            // Finds the tapped part in the cached list; its price times its level is the amount
            // added to or taken from the running total below.
            AllParts tmpAllParts=mCachePartsListModel.selctPartsList.FirstOrDefault(x => x.uniqueId == uniqueId);

            // Scans the buttons for the one whose hidden UniqueId label matches; after the break,
            // tmpTransform holds that button.
            for (int i = 0; i < SelectPartData.childCount; i++)
            {
                tmpTransform = SelectPartData.GetChild(i);
                textuuid = tmpTransform.FindChild("BackGround/Hiden/UniqueId").GetComponent<Text>().text.Trim();
                if (textuuid.Equals(uniqueId))
                {
                    break;
                }
            }                        

            // A non-null result means the part is already selected, so this tap deselects it.
            string tmpSelectId = saleSelectParams.selectedUniqueId.FirstOrDefault(x => x == uniqueId);
            //Set Select Image
            Transform tmpTransformImage = tmpTransform.FindChild("BackGround/SelectNumber");
            if (tmpSelectId != null)
            {                
                ComponentUtils.SetActiveTransform(tmpTransformImage,false);
                saleSelectParams.selectedUniqueId.Remove(tmpSelectId);
                // Renumbers the badges of the parts still selected so their numbers stay
                // consecutive. For example, removing the second of three selections makes the
                // former third show number 2.
                ResetPartsSelectListNum();
                // Example: a part with price 100 at level 3 takes 300 off the total.
                tempPric = tempPric - (tmpAllParts.price * tmpAllParts.level);
                getGold.FindChild("Text").GetComponent<Text>().text = tempPric.ToString();

            }
            else
            {
                // Once UserMaxSelectCount (10) parts are selected, a tap on an unselected part
                // does nothing.
                if (saleSelectParams.selectedUniqueId.Count < this.UserMaxSelectCount)
                {
                    ComponentUtils.SetActiveTransform(tmpTransformImage, true);
                    saleSelectParams.selectedUniqueId.Add(uniqueId);
                    // The id was just appended, so its badge gets the last number; the fourth
                    // selection, for example, shows sprite garage_04.
                    SetPartsSelectListNum(uniqueId, tmpTransformImage.GetComponent<Image>());

                    tempPric = tempPric + (tmpAllParts.price * tmpAllParts.level);
                    getGold.FindChild("Text").GetComponent<Text>().text = tempPric.ToString();
                }
            }            
        }

        /// <summary>
        /// Gives every selected part's badge the number of its position in
        /// saleSelectParams.selectedUniqueId, with position k shown as k+1. For each id it scans
        /// the buttons for the matching hidden UniqueId label.
        /// </summary>
        private void ResetPartsSelectListNum()
        {
            Transform tmpTransform = null;
            string textuuid = string.Empty;
            for (int k = 0; k < saleSelectParams.selectedUniqueId.Count; k++)
            {
                for (int i = 0; i < SelectPartData.childCount; i++)
                {
                    tmpTransform = SelectPartData.GetChild(i);
                    textuuid = tmpTransform.FindChild("BackGround/Hiden/UniqueId").GetComponent<Text>().text.Trim();
                    if (textuuid.Equals(saleSelectParams.selectedUniqueId[k]))
                    {
                        Transform tmpTransformImage = tmpTransform.FindChild("BackGround/SelectNumber");                        
                        // The sprite path is built from the one-based position; position 0, for
                        // example, loads Sprite/Garage/garage_01.
                        tmpTransformImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprite/Garage/garage_0" + (k+1));
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the given badge image to the number of uniqueId's position in the selection list.
        /// An id that is not in the list leaves the image unchanged.
        /// </summary>
        private void SetPartsSelectListNum(string uniqueId,Image tempObj)
        {
          
            for (int k = 0; k < saleSelectParams.selectedUniqueId.Count; k++)
            {
                if (saleSelectParams.selectedUniqueId[k].Equals(uniqueId))
                {
                    tempObj.sprite = Resources.Load<Sprite>("Sprite/Garage/garage_0" + (k+1));
                }
            }
        }

        /// <summary>
        /// OnPartsSaleSelectClear
        /// </summary>
        public void OnPartsSaleSelectClear()
        {
            // Resets the sale selection, its gold total and the shown total to zero, then hides
            // every badge. This runs on opening and on every redraw, so any tab switch or sort
            // drops a pending sale selection.
            saleSelectParams.selectedUniqueId = new List<string>();

            tempPric = 0;

            getGold.FindChild("Text").GetComponent<Text>().text = "0";

            // Image Off
            ResetPartsSelectListNumClear();
        }

        /// <summary>
        /// ResetPartsSelectListNumClear
        /// </summary>
        private void ResetPartsSelectListNumClear()
        {
            Transform tmpTransform = null;

            // Remove select
            for (int i = 0; i < SelectPartData.childCount; i++)
            {
                // Only the number badges are hidden here; the caller has already emptied the
                // selection itself.
                tmpTransform = SelectPartData.GetChild(i);
                ComponentUtils.SetActiveTransform(tmpTransform.FindChild("BackGround/SelectNumber"), false);
            }
        }

        /// <summary>
        /// InitGaragePartsListViewData
        /// </summary>
        /// <param name="SelectModel"></param>
        public void InitGaragePartsListViewData(GaragePartsListModel SelectModel)
        {
            // Opens the screen and turns its clicks on; the compose, detail and sale handlers
            // switch them off when they hand over to another view.
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageCommonSelectCanvas, true);
            {
                RootBaseModel.GarageCommonSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;

                // Copies of the current car's deck parts and the pending change's deck parts; a
                // part found in either list counts as installed.
                deckPartsList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.carInfo.deckPartsList.ToList();

                // generate deckPartsList
                selectedParts = HomeManageSingleton.Instance().homeCarGarageChangeInfo.deckPartsList.ToList();
                // The sell controls start hidden because the screen always opens on the list tab.
                ComponentUtils.SetActiveTransform(selectClearButton, false);
                ComponentUtils.SetActiveTransform(selectSellButton, false);
                ComponentUtils.SetActiveTransform(getGold, false);
                ComponentUtils.SetActiveTransform(partsTab.tabButton, true);
                // Clears any sale selection left from an earlier opening before the old buttons
                // are replaced.
                OnPartsSaleSelectClear();

                SetTabButtonShow(GarageDetailType.PartsListView);
                // Garage_00000034 is the label that OnSortButtonClick shows while sorting by
                // rarity, which matches the sortType set below.
                sortButtonText.text = LabelUtils.GetLabel("Garage_00000034");
                this.type = GarageDetailType.PartsListView;
                sortType = SortType.Rarity;

                // The first order is rarity, highest first; ToList makes a new list, so
                // SelectModel's own list keeps its order.
                mCachePartsListModel.selctPartsList = SelectModel.selctPartsList.OrderByDescending(x => x.rarity).ToList();

                CreatePartsListView();

                // Here the empty-state panel shows only when there are no parts at all.
                if (mCachePartsListModel.selctPartsList.Count > 0)
                {
                    ComponentUtils.SetActiveTransform(this.selectNoParts, false);
                }
                else
                {
                    ComponentUtils.SetActiveTransform(this.selectNoParts, true);
                }                
            }
        }

        /// <summary>
        /// ResetGaragePartsListViewData
        /// </summary>
        /// <param name="SelectModel"></param>
        public void ResetGaragePartsListViewData(GaragePartsListModel SelectModel)
        {
            // Refreshes the screen after the parts change, keeping the current tab and sort
            // direction.
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageCommonSelectCanvas, true);
            {
                RootBaseModel.GarageCommonSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;

                deckPartsList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.carInfo.deckPartsList.ToList();

                // generate deckPartsList
                selectedParts = HomeManageSingleton.Instance().homeCarGarageChangeInfo.deckPartsList.ToList();

                // Takes the new list in the order it is given, without sorting again by sortType.
                mCachePartsListModel.selctPartsList = SelectModel.selctPartsList;
                // Redraws on the existing buttons; any button whose part is missing from the new
                // list is destroyed.
                RsetPartsListView(this.type);
            }
        }

        /// <summary>
        /// パーツ売却タブ表示機能
        /// </summary>
        public void OnPartsSellTabButton()
        {
            // Each tab handler stores its tab in type, so later sorts and resets redraw the same
            // tab.
            this.type = GarageDetailType.PartsSellListView;
            RsetPartsListView(this.type);
        }

        /// <summary>
        /// OnPartsListTabButton
        /// </summary>
        public void OnPartsListTabButton()
        {
            this.type = GarageDetailType.PartsListView;
            RsetPartsListView(this.type);
        }

        /// <summary>
        /// OnPartsComposeListTabButton
        /// </summary>
        public void OnPartsComposeListTabButton()
        {
            this.type = GarageDetailType.PartsComposeSelectView;
            RsetPartsListView(this.type);
        }

        /// <summary>
        /// RsetPartsListView
        /// </summary>
        private void RsetPartsListView(GarageDetailType nowType)
        {
            // Refreshes the installed-part snapshots first, because both tab filters below depend
            // on them.
            GetNewList();
            OnPartsSaleSelectClear();
            SetTabButtonShow(nowType);

            // The clear button, the sell button and the gold total show only on the sell tab.
            ComponentUtils.SetActiveTransform(selectClearButton, nowType == GarageDetailType.PartsSellListView);
            ComponentUtils.SetActiveTransform(selectSellButton, nowType == GarageDetailType.PartsSellListView);
            ComponentUtils.SetActiveTransform(getGold, nowType == GarageDetailType.PartsSellListView);

            var partsList = mCachePartsListModel.selctPartsList;
            // ListIndex counts visible buttons, and partsI counts every button whose part still
            // exists. The two differ on the sell and compose tabs, where some buttons are hidden.
            var ListIndex = 0;
            int partsI = 0;

            // Buttons are walked in child order and refilled with parts in list order. After a
            // sort, the first kept button shows partsList[0], the second partsList[1], and so on.
            foreach (Transform tmpButton in SelectPartData)
            {
                var textuuid = tmpButton.FindChild("BackGround/Hiden/UniqueId").GetComponent<Text>().text.Trim();
                // Badges are hidden on every button first and shown again only where they apply.
                ComponentUtils.SetActiveTransform(tmpButton.FindChild("BackGround/SelectNumber"), false);
                ComponentUtils.SetActiveTransform(tmpButton.FindChild("BackGround/Installing"), false);

                // tmpAll only decides whether the button is kept; the data shown comes from
                // partsList by position.
                var tmpAll = partsList.FirstOrDefault(x => x.uniqueId == textuuid);
                if(tmpAll != null)
                {
                    // The sell and compose tabs share the renaming and filling; they differ only
                    // in which buttons stay visible.
                    if (nowType == GarageDetailType.PartsSellListView || nowType == GarageDetailType.PartsComposeSelectView)
                    {
                        tmpButton.name = "PartsSellComposeButton" + partsI;

                        var tmpDeckMech = deckPartsList.FirstOrDefault(x => x.uniqueId == partsList[partsI].uniqueId);
                        var tmpSelectMech = selectedParts.FirstOrDefault(x => x.uniqueId == partsList[partsI].uniqueId);

                        // The current visible count is passed as the button's index, so a hidden
                        // button gets the same index as the next visible one.
                        setCommonPartsList(tmpButton, partsList[partsI], ListIndex, nowType);
                        if (nowType == GarageDetailType.PartsComposeSelectView)
                        {
                            // The compose tab lists only parts with masterType 0 and still marks
                            // the installed ones.
                            if (partsList[partsI].masterType == 0)
                            {
                                ComponentUtils.SetActiveTransform(tmpButton, true);
                                if (tmpDeckMech != null || tmpSelectMech != null)
                                {
                                    ComponentUtils.SetActiveTransform(tmpButton.FindChild("BackGround/Installing"), true);
                                }
                                ListIndex++;
                            }
                            else
                            {
                                ComponentUtils.SetActiveTransform(tmpButton, false);
                            }
                        }
                        else
                        {
                            // The sell tab hides any part installed on the car or in the pending
                            // change, so such a part cannot be picked for sale.
                            if (tmpDeckMech == null && tmpSelectMech == null)
                            {
                                ComponentUtils.SetActiveTransform(tmpButton, true);
                                ListIndex++;
                            }
                            else
                            {
                                ComponentUtils.SetActiveTransform(tmpButton, false);
                            }
                        }
                        partsI++;
                    }
                    else if (nowType == GarageDetailType.PartsListView)
                    {
                        // On the list tab every kept button is visible, so ListIndex serves both
                        // as the position in partsList and as the visible count.
                        tmpButton.name = "PartsButton" + ListIndex;

                        var tmpDeckMech = deckPartsList.FirstOrDefault(x => x.uniqueId == partsList[ListIndex].uniqueId);
                        var tmpSelectMech = selectedParts.FirstOrDefault(x => x.uniqueId == partsList[ListIndex].uniqueId);

                        setCommonPartsList(tmpButton, partsList[ListIndex], ListIndex, nowType);
                        ComponentUtils.SetActiveTransform(tmpButton, true);
                        if (tmpDeckMech != null || tmpSelectMech != null)
                        {
                            ComponentUtils.SetActiveTransform(tmpButton.FindChild("BackGround/Installing"), true);
                        }
                        ListIndex++;
                    }
                }
                else
                {
                    // A button whose part is no longer in the cached list is destroyed.
                    GameObject.Destroy(tmpButton.gameObject);
                }
            }

            // Passes the number of visible buttons. On the sell tab with 2 of 6 parts installed,
            // for example, that number is 4.
            getPartsHoldNumber(ListIndex);

            RectTransform TabRect = SelectPartData.GetComponent<RectTransform>();
            // Each visible button takes 238 units of width; 5 visible buttons, for example, give
            // 1190.
            TabRect.sizeDelta = new Vector2(238f * ListIndex, 0);
            // With exactly one part, the width is set to zero instead.
            if (partsList.Count == 1)
            {
                TabRect.sizeDelta = new Vector2(0, 0);
            }
            

            // The empty panel also shows when parts exist but none is visible, as on the sell tab
            // when every part is installed.
            if (partsList.Count <= 0|| ListIndex == 0 )
            {
                ComponentUtils.SetActiveTransform(this.selectNoParts, true);
            }
            else
            {
                ComponentUtils.SetActiveTransform(this.selectNoParts, false);
            }
        }

        /// <summary>
        /// Marks the active tab by disabling its button and graying it, and enables the other two
        /// in white. Any other type leaves the tabs as they were.
        /// </summary>
        public void SetTabButtonShow(GarageDetailType type)
        {
            switch (type)
            {
                case GarageDetailType.PartsSellListView:
                    {
                        partsTab.tabSellButton.GetComponent<Button>().interactable = false;
                        partsTab.tabSellButton.GetComponent<Image>().color = Color.gray;
                        partsTab.tabListButton.GetComponent<Button>().interactable = true;
                        partsTab.tabListButton.GetComponent<Image>().color = Color.white;
                        partsTab.tabComposeButton.GetComponent<Button>().interactable = true;
                        partsTab.tabComposeButton.GetComponent<Image>().color = Color.white;
                        break;
                    }
                case GarageDetailType.PartsListView:
                    {
                        partsTab.tabSellButton.GetComponent<Button>().interactable = true;
                        partsTab.tabSellButton.GetComponent<Image>().color = Color.white;
                        partsTab.tabListButton.GetComponent<Button>().interactable = false;
                        partsTab.tabListButton.GetComponent<Image>().color = Color.gray;
                        partsTab.tabComposeButton.GetComponent<Button>().interactable = true;
                        partsTab.tabComposeButton.GetComponent<Image>().color = Color.white;
                        break;
                    }
                case GarageDetailType.PartsComposeSelectView:
                    {
                        partsTab.tabSellButton.GetComponent<Button>().interactable = true;
                        partsTab.tabSellButton.GetComponent<Image>().color = Color.white;
                        partsTab.tabListButton.GetComponent<Button>().interactable = true;
                        partsTab.tabListButton.GetComponent<Image>().color = Color.white;
                        partsTab.tabComposeButton.GetComponent<Button>().interactable = false;
                        partsTab.tabComposeButton.GetComponent<Image>().color = Color.gray;
                        break;
                    }
            }
        }

        /// <summary>
        /// GetNewList
        /// </summary>
        private void GetNewList()
        {
            // ToList takes copies, so later changes to the singleton's lists are not seen until
            // this runs again.
            deckPartsList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.carInfo.deckPartsList.ToList();

            // generate deckPartsList
            selectedParts = HomeManageSingleton.Instance().homeCarGarageChangeInfo.deckPartsList.ToList();
        }

        /// <summary>
        /// ソートボタン実装関数
        /// </summary>
        public void OnSortButtonClick()
        {
            // SE
            dispatcher.Dispatch("PlaySE", "SE047");
            // The label is set for the state being switched to: leaving Level shows
            // Garage_00000034, the rarity label, and leaving Rarity shows Garage_00000035.
            sortButtonText.text = ((this.sortType == SortType.Level) ?
                LabelUtils.GetLabel("Garage_00000034") : LabelUtils.GetLabel("Garage_00000035"));

            // 状態切り替え
            this.sortType = (this.sortType == SortType.Level) ? SortType.Rarity : SortType.Level;

            // With zero or one part, only the label and sortType change and nothing is redrawn.
            if (this.mCachePartsListModel.selctPartsList.Count > 1)
            {
                // Both orders put the highest first; OrderByDescending is stable, so ties keep
                // their previous order.
                this.mCachePartsListModel.selctPartsList = (this.sortType == SortType.Level) ?
                    this.mCachePartsListModel.selctPartsList.OrderByDescending(x => x.level).ToList() :
                    this.mCachePartsListModel.selctPartsList.OrderByDescending(x => x.rarity).ToList();
                this.RsetPartsListView(this.type);
            }
        }

        /// <summary>
        /// OnSaleParts
        /// </summary>
        public void OnSaleParts()
        {
            // SE
            dispatcher.Dispatch("PlaySE", "SE047");

            // Nothing is dispatched when no part is selected, although the sound still plays.
            if (saleSelectParams.selectedUniqueId.Count == 0) return;
            // Blocks clicks on this screen while the sale view takes over; the params carry the
            // selected ids and the total from tempPric.
            RootBaseModel.GarageCommonSelectCanvas.GetComponent<GraphicRaycaster>().enabled = false;

            // CreateModel
            GarageSaleParams garageSaleParams = new GarageSaleParams(GarageDetailType.PartsSaleView,
                saleSelectParams, tempPric);

            dispatcher.Dispatch(GarageViewMediaEvent.GaragePartsSaleView,
                garageSaleParams);

            return;
        }

        /// <summary>
        /// CreatePartsListView
        /// </summary>
        private void CreatePartsListView()
        {
            // Rebuilds the shared table of rarity to max level from master data on every build,
            // clearing it first so the same rarities are added to an empty table.
            var rarityList = HomeManageSingleton.Instance().homeManageModel.masterModel.partsComposeParam.partsRarityList;
            GarageBaseView.partsMaxLevelDic.Clear();
            // Refreshes the snapshots so the installed marks below use current data.
            GetNewList();

            for (int i = 0; i < rarityList.Count; i++)
            {
                GarageBaseView.partsMaxLevelDic.Add(rarityList[i].rarity, rarityList[i].maxLevel);
            }

            // These two listeners are removed again in OnBackGarageView.
            sortButton.GetComponent<Button>().onClick.AddListener(this.OnSortButtonClick);
            closeButton.GetComponent<Button>().onClick.AddListener(this.OnBackGarageView);

            // Old buttons are destroyed before new ones are made; Unity's Destroy takes effect at
            // the end of the frame.
            for (int i = 0; i < SelectPartData.childCount; i++)
            {
                GameObject.Destroy(SelectPartData.GetChild(i).gameObject);
            }

            var partsList = mCachePartsListModel.selctPartsList;
            for (int i = 0; i < partsList.Count; i++)
            {
                // Clones PartsBaseButton once per part; SetParent with false keeps the clone's
                // local layout under SelectPartData.
                Transform btnTranf = GameObject.Instantiate(PartsBaseButton.transform,
                    new Vector3(0, 0, 0), Quaternion.identity) as Transform;
                btnTranf.SetParent(SelectPartData, false);
                btnTranf.name = "PartsButton" + i;

                // Fills the button for the list tab, which is the tab the screen opens on.
                setCommonPartsList(btnTranf, partsList[i], i, GarageDetailType.PartsListView);

                // The id is read back from the button's GarageButtonHandle after
                // setCommonPartsList has filled the button.
                var tmpDeckMech = deckPartsList.FirstOrDefault(x => x.uniqueId == btnTranf.GetComponent<GarageButtonHandle>().uniqueId);
                var tmpSelectMech = selectedParts.FirstOrDefault(x => x.uniqueId == btnTranf.GetComponent<GarageButtonHandle>().uniqueId);
                if (tmpDeckMech != null || tmpSelectMech != null)
                {
                    ComponentUtils.SetActiveTransform(btnTranf.FindChild("BackGround/Installing"), true);
                }
            }

            RectTransform TabRect = SelectPartData.GetComponent<RectTransform>();
            // Uses the same 238-per-button width as RsetPartsListView, but here every part is
            // visible and there is no one-part special case.
            TabRect.sizeDelta = new Vector2(238f * partsList.Count, 0);

            getPartsHoldNumber(partsList.Count);
            // Stops the loading indicator once the buttons exist.
            NavigationDialogUtils.StopActiveIndicator();
        }
    }


}
