using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	/// <summary>
	/// Limit break, result: the server took the break, so the base machine counts one more break
	/// (its maximum level rises), the material machine is gone and the cost is paid.
	/// </summary>
	public class GarageLimitReusltView : GarageLimitBreakBaseView
	{
		private Text resultName;
		private Text resultMaxLevel;

		internal void init()
		{
			Transform canvas = RootBaseModel.GarageCarLimitConfirmCanvas;
			resultName = canvas.FindChild("Offset/Result/Name").GetComponent<Text>();
			resultMaxLevel = canvas.FindChild("Offset/Result/MaxLevel").GetComponent<Text>();
		}

		public void InitLimitResult(LimitResultModel resultModel)
		{
			HomeCarModelInfo owned = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo;
			AllMachine baseMachine = owned.allMachineList.FirstOrDefault(x => x.uniqueId == resultModel.limitParam.BaseUniqueId);
			if (baseMachine != null)
			{
				baseMachine.exceedCnt++;
			}
			owned.allMachineList.RemoveAll(x => x.uniqueId == resultModel.limitParam.MaterialUniqueId);
			HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold = resultModel.userGold;

			ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarLimitConfirmCanvas.FindChild("Offset/Result"), true);
			resultName.text = resultModel.limitMachine.name;
			resultMaxLevel.text = resultModel.fromMaxLevel + " > " + resultModel.toMaxLevel;
			dispatcher.Dispatch("PlaySE", "SE050");
		}

		/// <summary>
		/// Closing the result goes back to the machine list.
		/// </summary>
		public void OnCloseResult()
		{
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarLimitConfirmCanvas.FindChild("Offset/Result"), false);
			GarageViewResetFlag = GarageResetFromShop.FromMachineLimitConfirm;
			GarageViewResetFromShop();
			GarageViewResetFlag = GarageResetFromShop.None;
			// The reset hid the garage and removed the list's rows: the garage stays behind the
			// list, whose rows are made again from the owned machines.
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageCanvas, true);
			RootBaseModel.GarageCanvas.GetComponent<GraphicRaycaster>().enabled = false;
			GarageMachineMainSelectView selectView = RootBaseModel.GarageViewRoot.FindChild("GarageSelectView").GetComponent<GarageMachineMainSelectView>();
			GarageMachineSelectModel selectModel = selectView.GetCarSelectedInfo();
			selectModel.garageMachineList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allMachineList;
			selectView.InitGarageMachineSelectViewData(selectModel);
		}
	}
}
