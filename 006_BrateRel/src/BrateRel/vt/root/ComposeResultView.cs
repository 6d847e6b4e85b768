/*
 * Applies a part or machine compose result from the server to the locally held home model, then
 * shows it. Each Init*Result method drops the spent materials from the owned list, swaps the base
 * entry for its new version, takes the gold and hands name and levels to ShowResult. ShowResult
 * writes into the Text fields that init looks up, so init has to run before any result is shown.
 * OnCloseResult runs the garage reset once per compose kind and rebuilds the garage view from the
 * singleton's garage change info.
 */
using System.Linq;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
    /// <summary>
    /// The result of a part or machine compose. The server's answer is kept: the base gets its
    /// new level and exp, the materials are gone and the gold is paid.
    /// </summary>
    public class ComposeResultView : GarageBaseView
    {
        private Text nameText;
        private Text levelBefore;
        private Text levelAfter;

        /// <summary>
        /// Finds the three result labels under GarageComposeResultCanvas by path; until this runs
        /// they are null and ShowResult would throw.
        /// </summary>
        internal void init()
        {
            nameText = RootBaseModel.GarageComposeResultCanvas.FindChild("Offset/BackGround/Name/Text").GetComponent<Text>();
            levelBefore = RootBaseModel.GarageComposeResultCanvas.FindChild("Offset/BackGround/Level/Before").GetComponent<Text>();
            levelAfter = RootBaseModel.GarageComposeResultCanvas.FindChild("Offset/BackGround/Level/After").GetComponent<Text>();
        }

        public void InitComposeResult(ComposeResultModel result)
        {
            HomeCarModelInfo owned = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo;
            // With no new base from the server the old one is used, so before and after show the
            // same level.
            AllParts newPart = result.BaseNewPart ?? result.BaseOldPart;
            // Every owned entry whose uniqueId is among the selected materials is removed; ids
            // that match nothing are ignored.
            owned.allPartsList.RemoveAll(x => result.comparam.selectedUniqueId.Contains(x.uniqueId));
            // A base that is no longer in the list (index -1) is not added back.
            int index = owned.allPartsList.FindIndex(x => x.uniqueId == newPart.uniqueId);
            if (index >= 0)
            {
                owned.allPartsList[index] = newPart;
            }
            // The gold is taken locally, with no lower bound; a cost of 0 leaves the balance as it
            // is.
            HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold -= result.costUserGold;
            ShowResult(newPart.name, result.BaseOldPart.level, newPart.level);
            dispatcher.Dispatch("PlayVoice", "017");
        }

        public void InitMachineComposeResult(MachineComposeResultModel result)
        {
            HomeCarModelInfo owned = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo;
            AllMachine newMachine = result.BaseNewMachine ?? result.BaseOldMachine;
            owned.allMachineList.RemoveAll(x => result.comparam.selectedUniqueId.Contains(x.uniqueId));
            int index = owned.allMachineList.FindIndex(x => x.uniqueId == newMachine.uniqueId);
            if (index >= 0)
            {
                owned.allMachineList[index] = newMachine;
            }
            HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold -= result.costUserGold;
            ShowResult(newMachine.name, result.BaseOldMachine.level, newMachine.level);
            dispatcher.Dispatch("PlayVoice", "017");
        }

        void ShowResult(string name, int before, int after)
        {
            // Clears the request-in-progress flag, so the garage can send a new request once the
            // result is shown.
            HomeBaseView.DbRequestIng = false;
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageComposeResultCanvas, true);
            nameText.text = name;
            levelBefore.text = before.ToString();
            levelAfter.text = after.ToString();
        }

        /// <summary>
        /// Closing the result closes the compose screens and shows the garage again.
        /// </summary>
        public void OnCloseResult()
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageComposeResultCanvas, false);
            // The flag is set for the parts compose, then for the machine compose, so each reset
            // runs once, and it is left at None afterwards.
            GarageViewResetFlag = GarageResetFromShop.FromPartsComposeConfirm;
            GarageViewResetFromShop();
            GarageViewResetFlag = GarageResetFromShop.FromMachineComposeConfirm;
            GarageViewResetFromShop();
            GarageViewResetFlag = GarageResetFromShop.None;
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSaleComposeListCanvas, false);
            // Looks up GarageView by name on each close and rebuilds it with the current garage
            // change info.
            RootBaseModel.GarageViewRoot.FindChild("GarageView").GetComponent<GarageView>().InitGarageViewData(HomeManageSingleton.Instance().homeCarGarageChangeInfo);
        }
    }
}
