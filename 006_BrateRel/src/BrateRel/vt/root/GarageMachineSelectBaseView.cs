using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Base of the machine list screen (change, sell, compose and limit break tabs): finds the two
    /// list canvases' parts, shows which tab is on and hands a chosen machine back to the garage.
    /// </summary>
    public class GarageMachineSelectBaseView : BaseGarageMachineListView
    {
        /// <summary>
        /// A tab of the machine list: the "no machine" note of its list.
        /// </summary>
        public class MachineTab
        {
            public Transform selectNoMachine;
        }

        public MachineTab machineChangeTab = new MachineTab();
        public MachineTab machineSaleComposeTab = new MachineTab();

        /// <summary>
        /// The older list screen's sale tab (GarageMachineSelectView, canvases GarageCarSelectCanvas
        /// and GarageCarSaleListCanvas): its list, its parts and its "no machine" notes.
        /// </summary>
        public Transform SelectSaleMachineData;
        public Transform selectNoMachine;
        public SelectMachineData saleMachine = new SelectMachineData();
        public MachineTab machineSaleTab = new MachineTab();

        /// <summary>
        /// The card each listed machine is made from.
        /// </summary>
        public GameObject MachineBaseButton;

        /// <summary>
        /// The machines picked for sale and their total price (price x level each).
        /// </summary>
        public GarageSaleSelectParams saleSelectParams = new GarageSaleSelectParams();
        public int tempPric;

        public SelectTabType mMachineType = SelectTabType.Change;

        protected void initSelectView()
        {
            Transform change = RootBaseModel.GarageCarMainSelectCanvas;
            Transform sale = RootBaseModel.GarageCarSaleComposeListCanvas;
            const string list = "Offset/BackGround/Center/ScrollMachineWindow/BackGround/";

            SelectChangeMachineData = change.FindChild(list + "MachineScrollView/SelectMachineData");
            SelectSaleComposeMachineData = sale.FindChild(list + "MachineScrollView/SelectMachineData");

            selectMachine.scrollView = change.FindChild(list + "MachineScrollView");
            selectMachine.holdNumber = change.FindChild(list + "HoldNumber/Text").GetComponent<Text>();
            selectMachine.sortButton = change.FindChild("Offset/Top/TabSorting");
            selectMachine.sortButtonText = change.FindChild("Offset/Top/TabSorting/Text").GetComponent<Text>();
            selectMachine.closeButton = change.FindChild("Offset/BackGround/CloseButton");

            saleComposeMachine.scrollView = sale.FindChild(list + "MachineScrollView");
            saleComposeMachine.holdNumber = sale.FindChild(list + "HoldNumber/Text").GetComponent<Text>();
            saleComposeMachine.sortButton = sale.FindChild("Offset/Top/TabSorting");
            saleComposeMachine.sortButtonText = sale.FindChild("Offset/Top/TabSorting/Text").GetComponent<Text>();
            saleComposeMachine.closeButton = sale.FindChild("Offset/BackGround/CloseButton");
            saleComposeMachine.getGoldButton = sale.FindChild("Offset/BackGround/Bottom/GetGold");
            saleComposeMachine.getGold = sale.FindChild("Offset/BackGround/Bottom/GetGold/Text").GetComponent<Text>();
            saleComposeMachine.SelectSellButton = sale.FindChild("Offset/BackGround/SelectSellButton");
            saleComposeMachine.SelectClearButton = sale.FindChild("Offset/BackGround/SelectClearButton");

            mainMachine.MainMachineIcon = change.FindChild("Offset/BackGround/Center/MainMachineWindow/BackGround/Mask/Icon");
            mainMachine.MainMachineLevel = change.FindChild("Offset/BackGround/Center/MainMachineWindow/BackGround/Mask/Level/Value");
            mainMachine.MainMachineRare = change.FindChild("Offset/BackGround/Center/MainMachineWindow/BackGround/Mask/Rare/Starts");
            mainMachine.MainMachineName = change.FindChild("Offset/BackGround/Center/MainMachineWindow/BackGround/Mask/Name/Text");

            machineChangeTab.selectNoMachine = change.FindChild(list + "NoMachine");
            machineSaleComposeTab.selectNoMachine = sale.FindChild(list + "NoMachine");

            detailButtonText = LabelUtils.GetLabel("Garage_00000036");
            setButtonText = LabelUtils.GetLabel("Garage_00000037");
            selectButtonText = LabelUtils.GetLabel("Garage_00000038");
            saleButtonText = LabelUtils.GetLabel("Garage_00000039");
        }

        /// <summary>
        /// Marks the tab that is on: each tab button's "On" child shows on the active tab only.
        /// </summary>
        protected void SetTabButtonShow(SelectTabType tabType)
        {
            foreach (Transform canvas in new Transform[] { RootBaseModel.GarageCarMainSelectCanvas, RootBaseModel.GarageCarSaleComposeListCanvas })
            {
                ComponentUtils.SetActiveTransform(canvas.FindChild("Offset/Top/TabButton/Change/On"), tabType == SelectTabType.Change);
                ComponentUtils.SetActiveTransform(canvas.FindChild("Offset/Top/TabButton/Sell/On"), tabType == SelectTabType.Sell);
                ComponentUtils.SetActiveTransform(canvas.FindChild("Offset/Top/TabButton/LimitBreak/On"), tabType == SelectTabType.LimitBreak);
                ComponentUtils.SetActiveTransform(canvas.FindChild("Offset/Top/TabButton/Compose/On"), tabType == SelectTabType.ComposeMainSelect);
            }
        }

        /// <summary>
        /// The machine chosen on the change tab becomes the deck machine being edited; its parts
        /// stay. The garage shows the new deck and it is saved (setDecks, "0": machine).
        /// </summary>
        protected void OnMachineBackGarageView(GarageMachineSelectModel selectModel)
        {
            DeckMachine to = selectModel.selectedMachine.DeckMachineTo;
            HomeCarInfo deck = HomeManageSingleton.Instance().homeCarGarageChangeInfo;
            if (to.uniqueId == string.Empty || to.uniqueId == deck.deckMachine.uniqueId)
            {
                return;
            }
            deck.deckMachine = new DeckMachine(to.uniqueId, to.machineId);
            CarChange carChange = HomeManageSingleton.Instance().GarageCarChange;
            carChange.carMainBase.masterId = to.machineId;
            carChange.carMainBase.changeFlag = true;
            RootBaseModel.GarageViewRoot.FindChild("GarageView").GetComponent<GarageView>().InitGarageViewData(deck);
            dispatcher.Dispatch(GarageViewMediaEvent.GarageDeckChange, "0");
        }
    }
}
