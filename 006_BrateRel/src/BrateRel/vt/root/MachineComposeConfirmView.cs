/*
 * Shows the confirmation step of a machine compose and sends it on. init finds four texts on the
 * confirm canvas once. InitComposeConfirmView opens the canvas, builds the result model and fills
 * the texts. The submit, back and shop handlers then act on that model. The cost is checked
 * against the player's gold twice: when the view opens, where a shortfall opens the lack dialog,
 * and again on submit.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Machine compose, confirmation: the base machine, the number of materials and the gold the
    /// compose costs (base level x 150 per material). Lacking gold, the shop is offered instead.
    /// </summary>
    public class MachineComposeConfirmView : GarageBaseView
    {
        /// <summary>
        /// Rebuilt on each InitComposeConfirmView; the submit handler dispatches this same object.
        /// </summary>
        private MachineComposeResultModel composeResult = new MachineComposeResultModel();
        private Text machineName;
        private Text materialCount;
        private Text payGold;
        private Text ownGold;

        /// <summary>
        /// Must run before InitComposeConfirmView, which writes into these texts; the paths are
        /// relative to the confirm canvas.
        /// </summary>
        internal void init()
        {
            Transform canvas = RootBaseModel.GarageCarComposeConfirmCanvas;
            machineName = canvas.FindChild("Offset/BackGround/Name/Text").GetComponent<Text>();
            materialCount = canvas.FindChild("Offset/BackGround/Material/Value").GetComponent<Text>();
            payGold = canvas.FindChild("Offset/BackGround/PayGold/Value").GetComponent<Text>();
            ownGold = canvas.FindChild("Offset/BackGround/OwnGold/Value").GetComponent<Text>();
        }

        public void InitComposeConfirmView(GarageMachineComposeModel composeModel)
        {
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarComposeConfirmCanvas, true);
            AllMachine baseMachine = composeModel.BaseMachine;
            composeResult = new MachineComposeResultModel();
            composeResult.comparam = composeModel.comparam;
            composeResult.BaseOldMachine = baseMachine;
            // Example: base level 3 with 4 materials costs 3 x 150 x 4 = 1800 gold.
            composeResult.costUserGold = baseMachine.level * 150 * composeModel.selctMachineList.Count;

            int gold = HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold;
            machineName.text = baseMachine.name;
            materialCount.text = composeModel.selctMachineList.Count.ToString();
            payGold.text = composeResult.costUserGold.ToString();
            // Shows the gold left after paying, which is negative when short: 1000 gold against a
            // cost of 1800 shows -800.
            ownGold.text = (gold - composeResult.costUserGold).ToString();
            if (composeResult.costUserGold > gold)
            {
                // Set before the dialog opens, so it is already in place if the dialog's button
                // runs OnShopStart.
                HomeManageSingleton.Instance().shopConfirmParam.firstShopChangeType = 2;
                NavigationDialogUtils.OpenCustomLackMessageBox(CustomLackDialogUtils.LackType.gold, LabelUtils.GetLabel("Gacha_00000014"), RootBaseModel.GarageCarComposeConfirmCanvas, OnShopStart);
            }
        }

        public void OnGarageComposeSumitButton()
        {
            // Gold is checked again here, so with too little nothing is dispatched; DbRequestIng
            // is raised before the update is sent.
            if (composeResult.costUserGold <= HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold)
            {
                HomeBaseView.DbRequestIng = true;
                dispatcher.Dispatch(GarageViewMediaEvent.GarageMachineComposeUpdate, composeResult);
            }
        }

        public void OnBackMachineComposeSelectView()
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarComposeConfirmCanvas, false);
            // Lets the material select canvas behind this dialog take taps again.
            RootBaseModel.GarageCarComposMatSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
        }

        public void OnShopStart()
        {
            // The flag is set only around GarageViewResetFromShop and cleared right after, so
            // later resets see None.
            GarageViewResetFlag = GarageResetFromShop.FromMachineComposeConfirm;
            GarageViewResetFromShop();
            GarageViewResetFlag = GarageResetFromShop.None;
            HomeBaseView.DbRequestIng = false;
            HomeManageSingleton.Instance().GarageCarChange.Reset();
            dispatcher.Dispatch("LoadHomeShop");
            dispatcher.Dispatch(HomeEvent.HomeBack, HomeSceneEvent.None);
        }
    }
}
