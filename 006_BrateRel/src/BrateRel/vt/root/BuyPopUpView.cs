/*
 * Drives the gacha buy pop-up. InitBuyPopUpData opens the canvas and fills its texts for the
 * chosen gacha, the buy button asks the mediator to run the purchase, and the close button returns
 * to that gacha's selection screen. The buyComitting flag is cleared in GachaInit, set once a
 * purchase starts, and then blocks the close path. The asset-loading state and a tutorial flag
 * decide whether buying goes ahead at once or first shows a message box.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


namespace BrateRel.vt.root
{
	using strange.extensions.mediation.impl;

	/// <summary>
	/// 購入画面View管理クラス
	/// </summary>
	public class BuyPopUpView : BuyPopBaseView
	{
		/// <summary>
		/// Set only by InitBuyPopUpData. The close and display methods read its gacha type, so they
		/// need that call to have run first.
		/// </summary>
		private GachaUpdateModel mGachaUpdateModel;

		public BuyPopUpView ()
		{
		}

		internal void init ()
		{
			GachaInit ();
			InitUILocalization ();
		}

		internal void uninit ()
		{
			if (buyPopUpParameters != null) {
				buyPopUpParameters = null;
			}
		}

		/// <summary>
		/// ボタンロケライズインスタンス処理
		/// </summary>
		private void InitUILocalization ()
		{
			if (buyPopUpParameters.cancelButtonText != null) {
				buyPopUpParameters.cancelButtonText.text = LabelUtils.GetLabel ("Gacha_00000010");
			}

			if (buyPopUpParameters.buyButtonText != null) {
				buyPopUpParameters.buyButtonText.text = LabelUtils.GetLabel ("Gacha_00000011");
			}
		}

		/// <summary>
		/// 購入ボタンイベント処理
		/// </summary>
		public void OnBuyGachaStart ()
		{
			// While assets are still loading, a one-button message box is shown, and its button
			// runs BuygachaStart instead of buying now.
			if (!RootManageSingleton.Instance ().AllAssetLoaded) {

				NavigationDialogUtils.OpenCustomMessageBox (CustomDialogUtils.ButtonType.one,
					string.Empty,
					LabelUtils.GetLabel ("Message_00000001"),
					new Action (BuygachaStart));

				// If the tutorial pop-up is already up, the view is marked committed, which blocks
				// closing, but no purchase is dispatched.
				if (TutorialModelView.pupUpWondow) {
					buyComitting = true;
				}
			} else {
				buyComitting = true;
				dispatcher.Dispatch (HomeViewMediaEvent.GetGacha);
			}
		}

		protected void BuygachaStart ()
		{
			if (!RootManageSingleton.Instance ().AllAssetLoaded) {
				// If assets are still loading after the dialog, the gacha tutorial is shown when
				// enabled and its pop-up flag is set, so a later buy press takes the committed
				// branch above.
				if (TutorialLoad.CheckIsOn ("GachaViewBegin")) {
					TutorialModelView.pupUpWondow = true;
					TutorialModelView.TutorialView ("GachaViewBegin");
				}
			} else {
				buyComitting = true;
				dispatcher.Dispatch (HomeViewMediaEvent.GetGacha);
			}
		}

		/// <summary>
		/// 閉じるボタンイベント処理
		/// </summary>
		public void OnCloseButtonClick ()
		{
			//ガチャ購入処理を再度実施しない
			if (!buyComitting) {
				dispatcher.Dispatch ("PlaySE", "SE047");
				//ガチャタイプにより表示合わせる
				ComponentUtils.SetActiveTransform (RootBaseModel.BuyPopUpCanvas, false);

				// Only Normal, Premium and Limit restore a selection canvas. Normal and Premium
				// also load their information page into the matching web view, while Limit lets
				// GachaView choose the display from the limited gacha status.
				if (mGachaUpdateModel.gachaType == GachaTypeEnum.Normal) {
					ComponentUtils.SetActiveTransform (RootBaseModel.NormalGachaSelectCanvas, true);
					MonoSingleton<UniWebUtils>.Instance.OpenWebViewAtRect ("http://static.example/Live/Android/html/gacha/normal_gacha_informations.html", RootBaseModel.NormalGachaWebView);
				} else if (mGachaUpdateModel.gachaType == GachaTypeEnum.Premium) {
					ComponentUtils.SetActiveTransform (RootBaseModel.PremiumGachaSelectCanvas, true);
					MonoSingleton<UniWebUtils>.Instance.OpenWebViewAtRect ("http://static.example/Live/Android/html/gacha/premium_gacha_informations.html", RootBaseModel.PremiumGachaWebView);
				} else if (mGachaUpdateModel.gachaType == GachaTypeEnum.Limit) {
					ComponentUtils.SetActiveTransform (RootBaseModel.EventGachaSelectCanvas, true);
					//リミテッドガチャの状態にしたがって表示を決定
					GachaView.LimitGachaStatus (HomeManageSingleton.Instance ().homeManageModel.gachaModel.limitGachaInfo.limitGachaStatus);
				}

				setBuyGachaViewData ();
			}
		}

		/// <summary>
		/// 初期化処理
		/// </summary>
		public void InitBuyPopUpData (GachaUpdateModel gachaParam)
		{
			ComponentUtils.SetActiveTransform (RootBaseModel.BuyPopUpCanvas, true);
			// The raycaster is enabled so the pop-up's buttons receive clicks.
			RootBaseModel.BuyPopUpCanvas.GetComponent<GraphicRaycaster> ().enabled = true;

			//ガチャUpdateModel設定
			mGachaUpdateModel = gachaParam;

			//表示設定
			setBuyPopUpData ();
		}

		/// <summary>
		/// 購入画面表示情報の設定
		/// </summary>
		public void setBuyPopUpData ()
		{
			string purchaseMessage = LabelUtils.GetLabel ("Gacha_00000001");
			string gachaType = string.Empty;
			string currencyName = string.Empty;

			// Normal gacha shows the gold count and hides the star count, while Premium and Limit
			// show the star count instead. Any other type leaves both names empty and does not
			// change visibility.
			switch (mGachaUpdateModel.gachaType) {
			case GachaTypeEnum.Normal:
				gachaType = LabelUtils.GetLabel ("Gacha_00000002");
				currencyName = LabelUtils.GetLabel ("CommonName_00000002");
				//購入画面ウィンドウ下UIステータス反映
				buyPopUpParameters.userGoldCountText.text = HomeManageSingleton.Instance ().homeManageModel.profileInfo.userGold.ToString ();
				ComponentUtils.SetActiveTransform (buyPopUpParameters.userGold, true);
				ComponentUtils.SetActiveTransform (buyPopUpParameters.userCurrency, false);
				break;

			case GachaTypeEnum.Premium:
				gachaType = LabelUtils.GetLabel ("Gacha_00000003");
				currencyName = LabelUtils.GetLabel ("CommonName_00000001");
				//購入画面ウィンドウ下UIステータス反映
				buyPopUpParameters.userCurrencyCountText.text = HomeManageSingleton.Instance ().homeManageModel.profileInfo.userStar.ToString ();
				ComponentUtils.SetActiveTransform (buyPopUpParameters.userGold, false);
				ComponentUtils.SetActiveTransform (buyPopUpParameters.userCurrency, true);
				break;
			case GachaTypeEnum.Limit:
				gachaType = LabelUtils.GetLabel ("Gacha_00000026");
				currencyName = LabelUtils.GetLabel ("CommonName_00000001");
				//購入画面ウィンドウ下
				buyPopUpParameters.userCurrencyCountText.text = HomeManageSingleton.Instance ().homeManageModel.profileInfo.userStar.ToString ();
				ComponentUtils.SetActiveTransform (buyPopUpParameters.userGold, false);
				ComponentUtils.SetActiveTransform (buyPopUpParameters.userCurrency, true);
				break;

			default:
				break;
			}

			string purchaseDescription = string.Empty;
			//purchaseDescription設定　ガチャの通貨による設定を指定する
			if (mGachaUpdateModel.delicateType != DelicatePattern.NormalFree) {
				purchaseDescription = string.Format (purchaseMessage
				, currencyName
				, mGachaUpdateModel.currencyNumber
				, gachaType
				, mGachaUpdateModel.gachaCount);
			} else {
				purchaseDescription = LabelUtils.GetLabel ("Gacha_00000024");
			}

			//購入画面値反映
			buyPopUpParameters.purchaseDescriptionText.text = purchaseDescription;
			// The held-currency title is the template with the currency name as argument 0. That
			// name is empty for an unknown gacha type.
			buyPopUpParameters.userTitleText.text = string.Format (LabelUtils.GetLabel ("Gacha_00000004"), currencyName);
		}
	}
}
