/*
 * Runs the limit-break confirmation dialog. init looks up the dialog's texts and must run before
 * InitLimitConfirmSelectResult. That method computes the cost, the gold left after paying and the
 * two maximum levels into a fresh LimitResultModel, then shows them. The model is the state the
 * buttons share. OnLimitUpdateButton sends it on only while the gold left is not negative;
 * otherwise the lack-of-gold dialog opens with OnShopStart as its callback.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	/// <summary>
	/// Limit break, confirmation: the base machine and the material machine it consumes, the
	/// base's maximum level before and after the break, and its cost (limitBreakCost of the base's
	/// rarity). Lacking gold, the shop is offered instead.
	/// </summary>
	public class GarageLimitConfirmView : GarageLimitBreakBaseView
	{
		/// <summary>
		/// Replaced on every InitLimitConfirmSelectResult; OnLimitUpdateButton sends whichever
		/// instance is current.
		/// </summary>
		private LimitResultModel resultModel = new LimitResultModel();
		private Text baseName;
		private Text materialName;
		private Text fromMaxLevel;
		private Text toMaxLevel;
		private Text payGold;
		private int cost;

		internal void init()
		{
			Transform canvas = RootBaseModel.GarageCarLimitConfirmCanvas;
			baseName = canvas.FindChild("Offset/BackGround/Base/Name").GetComponent<Text>();
			materialName = canvas.FindChild("Offset/BackGround/Material/Name").GetComponent<Text>();
			fromMaxLevel = canvas.FindChild("Offset/BackGround/MaxLevel/From").GetComponent<Text>();
			toMaxLevel = canvas.FindChild("Offset/BackGround/MaxLevel/To").GetComponent<Text>();
			payGold = canvas.FindChild("Offset/BackGround/PayGold/Value").GetComponent<Text>();
		}

		public void InitLimitConfirmSelectResult(LimitBreakConfirmModel confirmModel)
		{
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarLimitConfirmCanvas, true);
			resultModel = new LimitResultModel();
			resultModel.limitParam = confirmModel.limitParam;
			resultModel.limitMachine = confirmModel.BaseMachine;
			int gold = HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold;
			// First throws InvalidOperationException when no limit-break row has the base
			// machine's rarity.
			MachineLimitBreakParam param = HomeManageSingleton.Instance().homeManageModel.masterModel.machineLBParam.First(x => x.rarity == confirmModel.BaseMachine.rarity);
			cost = param.limitBreakCost;
			// This value can go negative, and a negative result means the gold is short. For
			// example, 3000 gold with a cost of 5000 gives -2000, so the shop dialog opens and the
			// update button does nothing.
			resultModel.userGold = gold - cost;
			resultModel.fromMaxLevel = GetLimitMachineMaxLv(confirmModel.BaseMachine);
			// For example, a maximum level of 40 and a maxLvUp of 10 give 50.
			resultModel.toMaxLevel = resultModel.fromMaxLevel + param.maxLvUp;

			baseName.text = confirmModel.BaseMachine.name;
			materialName.text = confirmModel.MaterialMachine.name;
			fromMaxLevel.text = resultModel.fromMaxLevel.ToString();
			toMaxLevel.text = resultModel.toMaxLevel.ToString();
			payGold.text = cost.ToString();
			if (resultModel.userGold < 0)
			{
				HomeManageSingleton.Instance().shopConfirmParam.firstShopChangeType = 2;
				NavigationDialogUtils.OpenCustomLackMessageBox(CustomLackDialogUtils.LackType.gold, LabelUtils.GetLabel("Gacha_00000014"), RootBaseModel.GarageCarLimitConfirmCanvas, OnShopStart);
			}
		}

		public void OnLimitUpdateButton()
		{
			if (resultModel.userGold >= 0)
			{
				// The payload carries the gold after paying. GarageLimitReusltView.InitLimitResult
				// writes a model's userGold into the profile.
				dispatcher.Dispatch(GarageViewMediaEvent.GarageMachineLimitUpdate, resultModel);
			}
		}

		public void OnShopStart()
		{
			// The flag is set only for the duration of the reset call and is cleared straight
			// after it.
			GarageViewResetFlag = GarageResetFromShop.FromMachineLimitConfirm;
			GarageViewResetFromShop();
			GarageViewResetFlag = GarageResetFromShop.None;
			HomeBaseView.DbRequestIng = false;
			dispatcher.Dispatch("LoadHomeShop");
			dispatcher.Dispatch(HomeEvent.HomeBack, HomeSceneEvent.None);
		}

		public void OnBackLimitView()
		{
			dispatcher.Dispatch("PlaySE", "SE047");
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarLimitConfirmCanvas, false);
			// Turns input back on for the limit-break list canvas that sits behind this dialog.
			RootBaseModel.GarageCarLimitCanvas.GetComponent<GraphicRaycaster>().enabled = true;
		}
	}
}
