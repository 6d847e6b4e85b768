/*
 * Runs the screen where the player picks material machines to merge into a base machine.
 * InitGarageComposeViewData and ResetGarageMachineComposeViewData copy the base machine and the
 * candidate list into mCacheSelectModel. They then either build new buttons or reuse the existing
 * ones under SelectComposeMatMachineData. Each tap on a button toggles its unique id in
 * mSelectedParam.selectedUniqueId, renumbers the order badges, keeps subId in the same order and
 * recomputes the gold cost. OnClickComposeApply sends mSelectedParam to the confirm view through
 * the dispatcher and loads the picked machines' sprites into the merge animation slots, and a
 * re-sort drops every pick.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

namespace BrateRel.vt.root
{
    public class MachineComposeMatSelectView : MachineComposeMatSelectBaseView
    {
        /// <summary>
        /// Number of filled subId slots and the index of the next free one; it goes up on each
        /// added pick and down on each removed pick, and the add path is capped by
        /// UserMaxSelectCount.
        /// </summary>
        private int countup = 0;
        /// <summary>
        /// Holds the base machine and the candidate list shown on screen; sorting replaces
        /// selctMachineList with a reordered copy.
        /// </summary>
        private GarageMachineComposeModel mCacheSelectModel = new GarageMachineComposeModel();
        /// <summary>
        /// Payload for the confirm view: mainUniqueId is the base machine and selectedUniqueId
        /// lists picks in tap order, which decides badge numbers and animation slots.
        /// </summary>
        private GarageComposeParam mSelectedParam = new GarageComposeParam();

        private int UserMaxSelectCount = 10; //ユーザーが一度に選択できる合成に使う素材数（初期値10）

        //get
        public GarageMachineComposeModel GetComposeMachineList()
        {
            // Returns the cached model object itself, so callers see later sorts and base machine
            // changes.
            return mCacheSelectModel;
        }

        internal void init()
        {
            //View初期化
            initMachineComposeView();
        }

        /// <summary>
        /// Leaves the material screen: hides its canvas, turns UI raycasts back on for the main
        /// selection canvas, resets that list's scroll and hides the title and empty marker; the
        /// picks in mSelectedParam are left as they are.
        /// </summary>
        public void OnBackMainMachineSelectView()
        {
            //View Sound
            dispatcher.Dispatch("PlaySE", "SE047");
            //Action
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarComposMatSelectCanvas, false);
            RootBaseModel.GarageCarMainSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
            TransformScrollInit(GarageListType.CarMainComposeSelect);
            //マシン一覧画面に戻る
            GarageMachineListBack();

            ComponentUtils.SetActiveTransform(machineTitle, false);
            ComponentUtils.SetActiveTransform(SelectNoMachine, false);
        }

        //選択ボタンクリック後の処理
        public void OnMachineComposeSelectMat(string uniqueId)
        {
            //View Sound
            dispatcher.Dispatch("PlaySE", "SE047");

            // Finds the button whose hidden UniqueId text matches the tapped id; the loop breaks
            // with tempObj on that button.
            Transform tempObj = null;
            string cUniqueId = string.Empty;
            for (int i = 0; i < SelectComposeMatMachineData.childCount; i++)
            {
                tempObj = SelectComposeMatMachineData.GetChild(i);
                cUniqueId = tempObj.FindChild("BackGround/Hiden/UniqueId").GetComponent<Text>().text.Trim();
                if (cUniqueId.Equals(uniqueId))
                {
                    break;
                }
            }

            //Param用（合成マシンのUniqueＩｄ）入力済みかどうか判定
            string result = mSelectedParam.selectedUniqueId.FirstOrDefault(x => x == uniqueId);

            // SelectNumber is the order badge shown on a picked button.
            Transform SelectNumber = tempObj.FindChild("BackGround/SelectNumber");
            // FirstOrDefault yields null when the id is not picked yet, so a non-null result means
            // this tap removes the pick and null means it adds one.
            if (result != null)
            {
                ComponentUtils.SetActiveTransform(SelectNumber, false);
                // The index is read before Remove so the subId shift below starts at the removed
                // slot.
                int removedIndex = mSelectedParam.selectedUniqueId.IndexOf(result);
                mSelectedParam.selectedUniqueId.Remove(result);
                // Later picks move up one place, so every badge is redrawn from its new position.
                ResetMachineSelectListNum();
                // subId is shifted up when a pick is dropped, so its order stays the same as
                // selectedUniqueId.
                for (int i = removedIndex; i < countup - 1; i++)
                {
                    subId[i] = subId[i + 1];
                }
                // Example: picks A, B, C with subId [a, b, c] and countup 3; removing B gives
                // removedIndex 1, one shift makes [a, c, c], and countup drops to 2 so the stale
                // third slot is ignored.
                countup--;
            }
            else
            {
                // At the cap, a tap on an unpicked button changes nothing but still reruns the
                // cost and sound below.
                if (mSelectedParam.selectedUniqueId.Count < this.UserMaxSelectCount) //入力可能かどうか判定
                {
                    ComponentUtils.SetActiveTransform(SelectNumber, true);
                    mSelectedParam.selectedUniqueId.Add(uniqueId);
                    // Runs after Add so the new id sits at the last index and gets the badge for
                    // that position.
                    SetMachineSelectListNum(uniqueId, SelectNumber.GetComponent<Image>());
                    // Stores the master MachineId, not the unique id, in the next slot;
                    // OnClickComposeApply uses it to look up the car sprite.
                    subId[countup] = tempObj.FindChild("BackGround/Hiden/MachineId").GetComponent<Text>().text.Trim();
                    countup++;
                }
            }
            //合成のゴールドを算出
            GetComposeGold(mSelectedParam,mCacheSelectModel.BaseMachine);
            //View Sound
            dispatcher.Dispatch("PlaySE", "SE047");
        }

        /// <summary>
        /// Finds uniqueId's position in the selection and loads badge sprite garage_0 plus the
        /// 1-based position, e.g. the third pick loads Sprite/Garage/garage_03; the number is
        /// appended as is, so a tenth pick gives garage_010.
        /// </summary>
        private void SetMachineSelectListNum(string uniqueId, Image tempObj)
        {
            for (int i = 0; i < mSelectedParam.selectedUniqueId.Count; i++)
            {
                if (mSelectedParam.selectedUniqueId[i].Equals(uniqueId))
                {
                    tempObj.sprite = Resources.Load<Sprite>(@"Sprite/Garage/garage_0" + (i + 1).ToString());
                }
            }
        }

        /// <summary>
        /// For each pick in order, scans every button for the matching hidden UniqueId and sets its
        /// badge to that pick's 1-based position; the work grows with picks times buttons.
        /// </summary>
        private void ResetMachineSelectListNum()
        {
            Transform tempObj = null;
            string cUniqueId = string.Empty;
            for (int i = 0; i < mSelectedParam.selectedUniqueId.Count; i++)
            {
                for (int j = 0; j < SelectComposeMatMachineData.childCount; j++)
                {
                    tempObj = SelectComposeMatMachineData.GetChild(j);
                    cUniqueId = tempObj.FindChild("BackGround/Hiden/UniqueId").GetComponent<Text>().text.Trim();
                    if (cUniqueId.Equals(mSelectedParam.selectedUniqueId[i]))
                    {
                        Transform SelectNumber = tempObj.FindChild("BackGround/SelectNumber");
                        SelectNumber.GetComponent<Image>().sprite = Resources.Load<Sprite>(@"Sprite/Garage/garage_0" + (i + 1).ToString());
                        break;
                    }
                }
            }
        }

        //[売却][選択]解除ボタンクリック後の処理
        public void OnMachineSaleSelectClear()
        {
            // Clears all picks; countup starts again at slot 0.
            mSelectedParam.selectedUniqueId.Clear();
            countup = 0;
            Transform tempObj = null;
            // Hides every badge, since clearing the list alone leaves them visible.
            for (int i = 0; i < SelectComposeMatMachineData.childCount; i++)
            {
                tempObj = SelectComposeMatMachineData.GetChild(i);
                ComponentUtils.SetActiveTransform(tempObj.FindChild("BackGround/SelectNumber"), false);
            }
            // Recomputes the totals from the now empty selection.
            GetComposeGold(mSelectedParam,mCacheSelectModel.BaseMachine);
        }

        /// <summary>
        /// Opens the confirm view only when at least one pick exists, first blocking clicks on this
        /// canvas; the animation setup below runs either way and hides every slot when nothing is
        /// picked.
        /// </summary>
        public void OnClickComposeApply()
        {
            //View Sound
            dispatcher.Dispatch("PlaySE", "SE047");

            if (mSelectedParam.selectedUniqueId.Count > 0)
            {
                RootBaseModel.GarageCarComposMatSelectCanvas.GetComponent<GraphicRaycaster>().enabled = false;
                dispatcher.Dispatch(GarageViewMediaEvent.GarageMachineComposeConfirmView, mSelectedParam);
            }

            BaseParts.sprite = RootManageSingleton.Instance().GetCarSprite(mCacheSelectModel.BaseMachine.machineId, "sprite");
            for (int i = 0; i < 10; i++)
            {
                if (mSelectedParam.selectedUniqueId.Count > i)
                {
                    ComponentUtils.SetActiveTransform(SubParts[i].transform, true);
                    ComponentUtils.SetActiveTransform(subStar[i], true);
                    // subId[i] lines up with selectedUniqueId[i] because add and remove keep both
                    // in the same order.
                    SubParts[i].sprite = RootManageSingleton.Instance().GetCarSprite(subId[i], "sprite");
                }
                else
                {
                    ComponentUtils.SetActiveTransform(SubParts[i].transform, false);
                    ComponentUtils.SetActiveTransform(subStar[i], false);
                }
            }
        }

        //マシン詳細画面
        public void OnGarageMachineMatDetailView(string uniqueId)
        {
            // Blocks clicks on this canvas while the detail view is open and tags the request with
            // MachineMatCompose as its source.
            RootBaseModel.GarageCarComposMatSelectCanvas.GetComponent<GraphicRaycaster>().enabled = false;
            GarageMachineDetailModel model = new GarageMachineDetailModel();
            model.FromMachieType = GarageDetailType.MachineMatCompose;
            model.uniqueId = uniqueId;
            dispatcher.Dispatch(GarageViewMediaEvent.GarageMachineDetailView, model);
        }

        //表示<-合成素材マシン選択画面
        public void InitGarageComposeViewData(GarageMachineComposeModel SelectComoseModel)
        {
            // Full setup on opening: sort is reset to rarity, the candidates are stored as a
            // rarity-descending copy to match, picks are cleared, labels and zero totals are
            // written and every button is rebuilt.
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarComposMatSelectCanvas, true);
            RootBaseModel.GarageCarComposMatSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
            this.getExp.text = string.Empty;
            consumptionGold.text = string.Empty;
            sortType = SortType.Rarity;

            mCacheSelectModel.BaseMachine = SelectComoseModel.BaseMachine;
            // OrderByDescending is stable, so machines of equal rarity keep their incoming order.
            mCacheSelectModel.selctMachineList = SelectComoseModel.selctMachineList.OrderByDescending(x => x.rarity).ToList();

            mSelectedParam.mainUniqueId = mCacheSelectModel.BaseMachine.uniqueId;
            mSelectedParam.selectedUniqueId.Clear();

            composeMatMachine.sortButtonText.text = LabelUtils.GetLabel("Garage_00000034"); //表示[▼RARITY順▼]
            composeMatMachine.exeButtonText.text = LabelUtils.GetLabel("Garage_00000024"); //表示[合成する]
            composeMatMachine.levelText.text = LabelUtils.GetLabel("Garage_00000031"); //表示[Lv]
            composeMatMachine.payGoldText.text = LabelUtils.GetLabel("Garage_00000025"); //表示[消費Gold]
            composeMatMachine.getExpText.text = LabelUtils.GetLabel("Garage_00000026"); //表示[獲得経験値]

            consumptionGold.text = "0G";
            this.getExp.text = "0";

            CreateComposeMachineList();
            TransformScrollInit(GarageListType.CarMatComposeSelect);
            ComponentUtils.SetActiveTransform(machineTitle, true);

            // The no-machine marker is shown only when there are no candidates.
            ComponentUtils.SetActiveTransform(this.SelectNoMachine, mCacheSelectModel.selctMachineList.Count <= 0);
        }

        /// <summary>
        /// Refresh path that reuses existing buttons: the list is taken as given without sorting or
        /// resetting sortType, picks are cleared, and ResetCommonMachineList(true) hides all badges
        /// and drops buttons whose machine is no longer listed.
        /// </summary>
        public void ResetGarageMachineComposeViewData(GarageMachineComposeModel SelectComoseModel)
        {
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarComposMatSelectCanvas, true);
            RootBaseModel.GarageCarComposMatSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
            this.getExp.text = string.Empty;
            consumptionGold.text = string.Empty;

            mCacheSelectModel.BaseMachine = SelectComoseModel.BaseMachine;
            mCacheSelectModel.selctMachineList = SelectComoseModel.selctMachineList;

            mSelectedParam.mainUniqueId = mCacheSelectModel.BaseMachine.uniqueId;
            mSelectedParam.selectedUniqueId.Clear();

            ResetCommonMachineList(true);
        }
        
        public void OnSortButtonClick()
        {
            //View Sound
            dispatcher.Dispatch("PlaySE", "SE047");

            // The label names the order that applies after the toggle: leaving Level writes the
            // rarity label Garage_00000034, leaving Rarity writes Garage_00000035.
            composeMatMachine.sortButtonText.text = sortType == SortType.Level ? LabelUtils.GetLabel("Garage_00000034") : LabelUtils.GetLabel("Garage_00000035");
            sortType = sortType == SortType.Level ? SortType.Rarity : SortType.Level;

            if (mCacheSelectModel.selctMachineList.Count > 0)
            {
                // The condition is tested after the toggle, so the Level branch sorts by level
                // and the other branch sorts by rarity.
                mCacheSelectModel.selctMachineList = sortType == SortType.Level ? mCacheSelectModel.selctMachineList.OrderByDescending(x => x.level).ToList()
                                                                                       : mCacheSelectModel.selctMachineList.OrderByDescending(x => x.rarity).ToList();
                // Buttons are rebound in the new order rather than rebuilt; badges are not hidden
                // here because OnMachineSaleSelectClear below hides them all.
                ResetCommonMachineList(false);

                // Picks are dropped because the buttons now show other machines.
                OnMachineSaleSelectClear();
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch: destroys old buttons, fills the base machine panel, then
        /// adds one MachineBaseButton copy per candidate.
        /// </summary>
        private void CreateComposeMachineList()
        {
            countup = 0;
            for (int i = 0; i < SelectComposeMatMachineData.childCount; i++)
            {
                // Destroy takes effect at the end of the frame, so childCount stays fixed while
                // this loop runs.
                Destroy(SelectComposeMatMachineData.GetChild(i).gameObject);
            }

            MainMachineItem.icon.sprite = RootManageSingleton.Instance().GetCarSprite(mCacheSelectModel.BaseMachine.machineId.ToString(), "sprite");
            MainMachineLevel.GetComponent<Text>().text = mCacheSelectModel.BaseMachine.level.ToString();
            MainMachineName.GetComponent<Text>().text = mCacheSelectModel.BaseMachine.name;
            for (int i = 1; i <= 5; i++)
            {
                // Star i is shown when rarity is at least i; rarity 3 shows Star1 to Star3 and
                // hides Star4 and Star5.
                ComponentUtils.SetActiveTransform(MainMachineRare.FindChild("Star" + i), mCacheSelectModel.BaseMachine.rarity >= i);
            }

            var dataList = mCacheSelectModel.selctMachineList;
            for (var i = 0; i < dataList.Count; i++)
            {
                var target = (Transform)Instantiate(MachineBaseButton.transform, new Vector3(0, 0, 0), Quaternion.identity);
                // With false, the copy keeps its local position, rotation and scale under the list
                // content instead of its world placement.
                target.SetParent(SelectComposeMatMachineData, false);
                target.name = "MachineButton" + i;
                setSelectMachineList(target, dataList[i], i, SelectTabType.ComposeMatSelect);

            }

            RectTransform tempRectTransform = SelectComposeMatMachineData.GetComponent<RectTransform>();
            // Content width is 238 units per button, e.g. 5 candidates give 1190, so the scroll
            // view can reach the last one.
            tempRectTransform.sizeDelta = new Vector2(238 * dataList.Count, 0);

            ComponentUtils.SetActiveTransform(this.MatselectNoMachine,dataList.Count <= 0);

            setHoldNumber(composeMatMachine.holdNumber, dataList.Count + 1);

            // Turns off the loading indicator once the list is built.
            NavigationDialogUtils.StopActiveIndicator();
        }

        /// <summary>
        /// Reconciles existing buttons with selctMachineList without instantiating: a button whose
        /// hidden UniqueId is still listed is renamed MachineButton0, 1 and so on in child order,
        /// while any other button is destroyed. Width, empty marker and hold count then use the
        /// kept count.
        /// </summary>
        protected void ResetCommonMachineList(bool resetCheckIcon)
        {
            var dataList = mCacheSelectModel.selctMachineList;
            int num = 0;
            MainMachineItem.icon.sprite = RootManageSingleton.Instance().GetCarSprite(mCacheSelectModel.BaseMachine.machineId.ToString(), "sprite");
            MainMachineLevel.GetComponent<Text>().text = mCacheSelectModel.BaseMachine.level.ToString();
            MainMachineName.GetComponent<Text>().text = mCacheSelectModel.BaseMachine.name;

            // Destroy is deferred to frame end, so destroying inside this foreach does not disturb
            // the enumeration.
            foreach (Transform boxObj in SelectComposeMatMachineData)
            {
                var uuid = boxObj.FindChild("BackGround/Hiden/UniqueId").GetComponent<Text>().text.Trim();
                var machine = dataList.FirstOrDefault(x => x.uniqueId == uuid);

                if (machine != null)
                {
                    if (resetCheckIcon)
                    {
                        Transform selectedTransform = boxObj.FindChild("BackGround/SelectNumber");
                        if (selectedTransform.gameObject.activeSelf == true)
                        {
                            ComponentUtils.SetActiveTransform(selectedTransform, false);
                        }
                    }

                    boxObj.name = "MachineButton" + num;
                    // Binds dataList[num], the entry at the kept position, so after a sort the
                    // kept buttons show the list in its new order.
                    setSelectMachineList(boxObj, dataList[num], num, SelectTabType.ComposeMatSelect);
                    
                    num++;
                }
                else
                {
                    Destroy(boxObj.gameObject);
                }
            }

            RectTransform tempRectTransform = SelectComposeMatMachineData.GetComponent<RectTransform>();
            tempRectTransform.sizeDelta = new Vector2(238 * num, 0);

            ComponentUtils.SetActiveTransform(this.MatselectNoMachine,num <= 0);

            setHoldNumber(composeMatMachine.holdNumber, num + 1);
            // Both callers also empty the selection, so slot counting restarts at 0.
            countup = 0;

        }

    }
}
