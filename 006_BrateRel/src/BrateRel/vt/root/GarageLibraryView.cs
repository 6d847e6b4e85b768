/*
 * Drives the garage's collection screen for machines and parts. Opening it disables input on the
 * garage canvas and shows page one of the machine tab. Tab and page buttons redraw through
 * ShowMachineLibary or ShowPartLibary, depending on tabType. Tapping an entry looks its id up in
 * the player's owned lists and dispatches a detail model for the mediator to forward. Sort
 * settings are kept twice: a working copy that the popup edits, and a committed copy in the
 * m-prefixed fields that only OnApplySection updates, so the popup can be reset or applied.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.dispatcher.eventdispatcher.api;
namespace BrateRel.vt.root
{
    public class GarageLibraryView : GarageLibraryBaseView
    {


        /// <summary>
        /// The mediator calls this in OnRegister before any listener is added, so the base view's
        /// setup is done before InitLibraryViewData can run.
        /// </summary>
        internal void init()
        {
            initLibraryView();

        }


        //关闭
        public void OnCloseButtonClick()
        {

            // Reverses InitLibraryViewData: it hides the library canvas and turns the garage
            // canvas's raycaster back on, so the garage below takes taps again.
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageLibraryCanvas, false);
            RootBaseModel.GarageCanvas.GetComponent<GraphicRaycaster>().enabled = true;
        }
        //图鉴初期化表示处理
        public void InitLibraryViewData()
        {
            // The garage canvas raycaster is turned off while the library is open, so taps can't
            // reach the garage screen underneath; OnCloseButtonClick turns it back on.
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageLibraryCanvas, true);
            RootBaseModel.GarageCanvas.GetComponent<GraphicRaycaster>().enabled = false;

            //车表示
            ComponentUtils.SetActiveTransform(carOffset, true);
            //车父子关系		
            ComponentUtils.SetActiveTransform(partOffset, false);

            // The sort popup starts hidden every time the library opens.
            ComponentUtils.SetActiveTransform(sortOffset, false);


            //页码初期化
            initLibarayContent();
            //车按钮
            tabType = LibaryType.Machine;
            // Opening always lands on the machine tab at page 1, whatever tab or page was showing
            // when the library was last closed.
            resetParam();
            ShowMachineLibary(1);

        }

        //下一页
        public void moveToNextPage()
        {
            // Forward paging stops at the last page. With pageNow 3 and pageAll 3 nothing happens;
            // with pageNow 2 it shows page 3 of the current tab. A tabType other than Machine or
            // Part also does nothing.
            if (pageNow < pageAll)
            {
                if (tabType == LibaryType.Machine)
                {
                    ShowMachineLibary(pageNow + 1);
                }
                else if (tabType == LibaryType.Part)
                {
                    ShowPartLibary(pageNow + 1);
                }
            }
        }
        //上一页
        public void moveToBeforPage()
        {
            // Backward paging stops at page 1, so with pageNow 1 this does nothing.
            if (pageNow > 1)
            {
                if (tabType == LibaryType.Machine)
                {
                    ShowMachineLibary(pageNow - 1);
                }
                else if (tabType == LibaryType.Part)
                {
                    ShowPartLibary(pageNow - 1);
                }
            }
        }
   

        /// <summary>
        /// 车集合-车部分
        /// </summary>
        public void OnLibaryChangeToCar()
        {

            ComponentUtils.SetActiveTransform(carOffset, true);
            ComponentUtils.SetActiveTransform(partOffset, false);

            // Switching tabs follows the same sequence as opening: set tabType, call resetParam,
            // then show page 1.
            tabType = LibaryType.Machine;
            resetParam();
            ShowMachineLibary(1);

        }
        /// <summary>
        /// 车集合-零件部分
        /// </summary>
        public void OnLibaryChangeToPart()
        {
            ComponentUtils.SetActiveTransform(carOffset, false);
            ComponentUtils.SetActiveTransform(partOffset, true);
            tabType = LibaryType.Part;
            resetParam();
            ShowPartLibary(1);

        }



        /// <summary>
        /// 车的详情
        /// </summary>
        public void detailMachine(Transform Machinetransform)
        {
            // Library input stays blocked only when a machine detail view is dispatched.
            RootBaseModel.GarageLibraryCanvas.GetComponent<GraphicRaycaster>().enabled = false;
            // The id is the trimmed text of the Text component on the tapped transform, so that
            // transform must carry a Text holding the machineId. The first entry in
            // userMachineList with that id is used.
            string machineId = Machinetransform.GetComponent<Text>().text.Trim();
            if (machineId != string.Empty)
            {
                UserMachine searchMachine2 = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.userMachineList.FirstOrDefault(x => x.machineId == machineId);
                if (searchMachine2 != null)
                {
                    GarageMachineDetailModel model = new GarageMachineDetailModel();
                    // The model is tagged with MachineLibaryView as its source, then dispatched to
                    // GarageLibraryMediator, which forwards it as
                    // GarageMediaCmdEvent.GarageMachineDetailView.
                    model.FromMachieType = GarageDetailType.MachineLibaryView;

                    model.userMachine = searchMachine2;
                    dispatcher.Dispatch(GarageViewMediaEvent.GarageMachineDetailView, model);
                    return;
                }
            }
            // Reached for an empty id or for an id with no owned machine; the raycaster turned off
            // above is enabled again so the library stays usable.
            RootBaseModel.GarageLibraryCanvas.GetComponent<GraphicRaycaster>().enabled = true;
        }

        /// <summary>
        /// 配件详情（图鉴）
        /// </summary>
        public void detailParts(Transform partsTransform)
        {

            // Library input is blocked before the lookup. As in detailMachine, it is restored at
            // the end only when no detail event is dispatched.
            RootBaseModel.GarageLibraryCanvas.GetComponent<GraphicRaycaster>().enabled = false;
            string partsId = partsTransform.GetComponent<Text>().text.Trim();
            // An empty id opens no detail view.
            if (partsId != string.Empty)
            {
                // Matches partsId against the owned parts list and takes the first hit.
                UserParts searchUserParts = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.userPartsList.FirstOrDefault(x => x.partsId == partsId);
                if (searchUserParts != null)
                {
                    GaragePartDetailModel model = new GaragePartDetailModel();
                    model.FromPartType = GarageDetailType.PartsLibaryView;

                    model.UserParts = searchUserParts;
                    // uniqueId is set to the empty string here, so only UserParts identifies the
                    // part in the model.
                    model.uniqueId = string.Empty;

                    dispatcher.Dispatch(GarageViewMediaEvent.GaragePartDetailView, model);
                    return;
                }

            }
            RootBaseModel.GarageLibraryCanvas.GetComponent<GraphicRaycaster>().enabled = true;

        }

        //弹出排序
        public void OnLibrarySortPopoUp()
        {
            // Shows the popup with only the sort panel for the active tab, then refreshes that
            // panel from the current working values.
            ComponentUtils.SetActiveTransform(sortOffset, true);

            if (tabType == LibaryType.Machine)
            {
                ComponentUtils.SetActiveTransform(sortCarType, true);
                ComponentUtils.SetActiveTransform(sortPartType, false);
                setMachineShow();
            }
            else if (tabType == LibaryType.Part)
            {
                ComponentUtils.SetActiveTransform(sortCarType, false);
                ComponentUtils.SetActiveTransform(sortPartType, true);
                setPartsShow();

            }
        }
        public void OnResetSection()
        {
            if (tabType == LibaryType.Machine)
            {
                // Discards choices made in the popup since the last apply by copying the committed
                // values back into the working fields; the popup stays open.
                machineSortType = mMachineSortType;
                setMachineShow();
            }
            else if (tabType == LibaryType.Part)
            {
                partSortType = mPartSortType;
                partRaritySort = mPartRaritySort;
                setPartsShow();

            }
        }
        public void OnApplySection()
        {
            // Closes the popup, commits the working values into the m-prefixed fields that
            // OnResetSection restores from, and redraws the active tab from page 1.
            ComponentUtils.SetActiveTransform(sortOffset, false);

            if (tabType == LibaryType.Machine)
            {
                mMachineSortType = machineSortType;
                ShowMachineLibary(1);
            }
            else if (tabType == LibaryType.Part)
            {
                mPartSortType = partSortType;
                mPartRaritySort = partRaritySort;
                ShowPartLibary(1);

            }

        }

        /// <summary>
        /// 排序—randity未选择
        /// </summary>
        public void OnRareNotSelectButton()
        {
            // For machines, the rarity buttons write machineSortType, the same field the stat
            // buttons below write, so a rarity order replaces a stat order and the reverse. Parts
            // keep rarity in partRaritySort and type in partSortType, so both can stay set
            // together.
            if (tabType == LibaryType.Machine)
            {
                machineSortType = MachineSortType.none;
                setMachineShow();
            }
            else if (tabType == LibaryType.Part)
            {
                partRaritySort = PartRaritySort.none;
                setPartsShow();
            }
        }
        /// <summary>
        /// 排序—randity升序
        /// </summary>
        public void OnRareUpSelectButton()
        {

            if (tabType == LibaryType.Machine)
            {
                machineSortType = MachineSortType.rarityUp;
                setMachineShow();
            }
            else if (tabType == LibaryType.Part)
            {
                partRaritySort = PartRaritySort.rarityUp;
                setPartsShow();
            }
        }
        /// <summary>
        /// 排序—randity降序
        /// </summary>
        public void OnRareDownSelect()
        {
            if (tabType == LibaryType.Machine)
            {
                machineSortType = MachineSortType.rarityDown;
                setMachineShow();
            }
            else if (tabType == LibaryType.Part)
            {
                partRaritySort = PartRaritySort.rarityDown;
                setPartsShow();
            }
        }
        /// <summary>
        /// 排序—车种类未选择
        /// </summary>
        public void MachineNotSelectButton()
        {
            // The machine sort buttons from here on don't check tabType; they write
            // machineSortType even while the part tab is active.
            machineSortType = MachineSortType.none;
            setMachineShow();
        }
        /// <summary>
        /// 排序—速度类型
        /// </summary>
        public void SpeedSelectButton()
        {
            machineSortType = MachineSortType.maxSpeed;
            setMachineShow();
        }
        /// <summary>
        /// 排序—动力类型
        /// </summary>
        public void PowerSelectButton()
        {
            machineSortType = MachineSortType.power;
            setMachineShow();
        }
        /// <summary>
        /// 排序—重量类型
        /// </summary>
        public void WeightSelectButton()
        {
            machineSortType = MachineSortType.weight;
            setMachineShow();
        }
        /// <summary>
        /// 排序—耐力类型
        /// </summary>
        public void FuelSelectButton()
        {
            machineSortType = MachineSortType.batteryFuel;
            setMachineShow();
        }
        /// <summary>
        /// 排序—最大速度类型
        /// </summary>
        public void MaxSpeedSelectButton()
        {
            machineSortType = MachineSortType.maxTapSpeed;
            setMachineShow();
        }
        /// <summary>
        /// 排序—最大动力类型
        /// </summary>
        public void MaxPowerSelectButton()
        {
            machineSortType = MachineSortType.maxTapPower;
            setMachineShow();
        }
        /// <summary>
        /// 排序—零件类型NotSelect
        /// </summary>
        public void PartNotSelectButton()
        {
            // The part type buttons set only partSortType and leave partRaritySort as it is.
            partSortType = PartSortType.none;
            setPartsShow();
        }
        /// <summary>
        /// 排序—零件类型Moter
        /// </summary>
        public void MoterSelectButton()
        {
            partSortType = PartSortType.Motor;
            setPartsShow();
        }
        /// <summary>
        /// 排序—零件类型Bumper
        /// </summary>
        public void BumperSelectButton()
        {
            partSortType = PartSortType.bumper;
            setPartsShow();
        }
        /// <summary>
        /// 排序—零件类型Roller
        /// </summary>
        public void RollerSelectButton()
        {
            partSortType = PartSortType.Roller;
            setPartsShow();
        }
        /// <summary>
        /// 排序—零件类型Bearing
        /// </summary>
        public void BearingSelectButton()
        {
            partSortType = PartSortType.Bearing;
            setPartsShow();
        }
        /// <summary>
        /// 排序—零件类型Tire
        /// </summary>
        public void TireSelectButton()
        {
            partSortType = PartSortType.Tire;
            setPartsShow();
        }
        /// <summary>
        /// 排序—零件类型Wheel
        /// </summary>
        public void WheelSelectButton()
        {
            partSortType = PartSortType.Wheel;
            setPartsShow();
        }
    }
}
