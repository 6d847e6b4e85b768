using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Limit break, confirmation: the base machine and the material machine it consumes, and the
    /// base's maximum level before and after the break.
    /// </summary>
    public class GarageLimitConfirmView : GarageLimitBreakBaseView
    {
        private LimitResultModel resultModel = new LimitResultModel();
        private Text baseName;
        private Text materialName;
        private Text fromMaxLevel;
        private Text toMaxLevel;

        internal void init()
        {
            Transform canvas = RootBaseModel.GarageCarLimitConfirmCanvas;
            baseName = canvas.FindChild("Offset/BackGround/Base/Name").GetComponent<Text>();
            materialName = canvas.FindChild("Offset/BackGround/Material/Name").GetComponent<Text>();
            fromMaxLevel = canvas.FindChild("Offset/BackGround/MaxLevel/From").GetComponent<Text>();
            toMaxLevel = canvas.FindChild("Offset/BackGround/MaxLevel/To").GetComponent<Text>();
        }

        public void InitLimitConfirmSelectResult(LimitBreakConfirmModel confirmModel)
        {
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarLimitConfirmCanvas, true);
            resultModel = new LimitResultModel();
            resultModel.limitParam = confirmModel.limitParam;
            resultModel.limitMachine = confirmModel.BaseMachine;
            resultModel.userGold = HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold;
            resultModel.fromMaxLevel = GetLimitMachineMaxLv(confirmModel.BaseMachine);
            confirmModel.BaseMachine.exceedCnt++;
            resultModel.toMaxLevel = GetLimitMachineMaxLv(confirmModel.BaseMachine);
            confirmModel.BaseMachine.exceedCnt--;

            baseName.text = confirmModel.BaseMachine.name;
            materialName.text = confirmModel.MaterialMachine.name;
            fromMaxLevel.text = resultModel.fromMaxLevel.ToString();
            toMaxLevel.text = resultModel.toMaxLevel.ToString();
        }

        public void OnLimitUpdateButton()
        {
            dispatcher.Dispatch(GarageViewMediaEvent.GarageMachineLimitUpdate, resultModel);
        }

        public void OnBackLimitView()
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarLimitConfirmCanvas, false);
            RootBaseModel.GarageCarLimitCanvas.GetComponent<GraphicRaycaster>().enabled = true;
        }
    }
}
