/*
 * Base view for the gacha buy pop-up. It looks up the pop-up's text and icon objects on the shared
 * buy pop-up canvas and stores them in one holder, and it refreshes the gacha screen's normal and
 * premium buttons. Subclasses must call GachaInit before using the holder, because the fields are
 * only filled there. Each canvas path must exist, or GetComponent is called on a null transform
 * and fails.
 */
using strange.extensions.mediation.impl;
using UnityEngine.UI;
using UnityEngine;

namespace BrateRel.vt.root
{
	public class BuyPopBaseView : GachaBaseView
	{
		[SerializeField]
		protected BuyPopUpParameters
			buyPopUpParameters;

		public BuyPopBaseView ()
		{
		}

		protected void GachaInit ()
		{
			buyComitting = false;
			// A new holder is created on every call, so each null check below passes and every
			// reference is looked up again from the canvas.
			buyPopUpParameters = new BuyPopUpParameters ();

			if (buyPopUpParameters.purchaseDescriptionText == null) {
				buyPopUpParameters.purchaseDescriptionText = RootBaseModel.BuyPopUpCanvas.FindChild ("Offset/Background/Center/MessageWindow/Text").GetComponent<Text> ();
			}

			if (buyPopUpParameters.userTitleText == null) {
				buyPopUpParameters.userTitleText = RootBaseModel.BuyPopUpCanvas.FindChild ("Offset/Background/Center/StarWindow/HoldTitle/Text").GetComponent<Text> ();
			}

			if (buyPopUpParameters.userCurrency == null) {
				buyPopUpParameters.userCurrency = RootBaseModel.BuyPopUpCanvas.FindChild ("Offset/Background/Center/StarWindow/StarHoldNumber/Star");
			}

			if (buyPopUpParameters.userCurrencyCountText == null) {
				buyPopUpParameters.userCurrencyCountText = RootBaseModel.BuyPopUpCanvas.FindChild ("Offset/Background/Center/StarWindow/StarHoldNumber/Star/Text").GetComponent<Text> ();
			}

			if (buyPopUpParameters.userGold == null) {
				buyPopUpParameters.userGold = RootBaseModel.BuyPopUpCanvas.FindChild ("Offset/Background/Center/StarWindow/StarHoldNumber/Gold");
			}

			if (buyPopUpParameters.userGoldCountText == null) {
				buyPopUpParameters.userGoldCountText = RootBaseModel.BuyPopUpCanvas.FindChild ("Offset/Background/Center/StarWindow/StarHoldNumber/Gold/Text").GetComponent<Text> ();
			}

			if (buyPopUpParameters.cancelButtonText == null) {
				buyPopUpParameters.cancelButtonText = RootBaseModel.BuyPopUpCanvas.FindChild ("Offset/Background/Buttom/Cancel/Button/Text").GetComponent<Text> ();
			}

			if (buyPopUpParameters.buyButtonText == null) {
				buyPopUpParameters.buyButtonText = RootBaseModel.BuyPopUpCanvas.FindChild ("Offset/Background/Buttom/Buy/Button/Text").GetComponent<Text> ();
			}
		}

		protected void setBuyGachaViewData ()
		{
			// The GachaView is found by path under the gacha context root on each call. Both its
			// normal and premium buttons are reset when the pop-up closes.
			RootBaseModel.GachaContextRoot.FindChild ("View/GachaView").GetComponent<GachaView> ().setNormalButtonShow ();
			RootBaseModel.GachaContextRoot.FindChild ("View/GachaView").GetComponent<GachaView> ().setPremiumButtonShow ();
		}

		/// <summary>
		/// Holds the pop-up's UI references. The subclass's uninit drops this holder, so init must
		/// run again before any display method uses it.
		/// </summary>
		protected class BuyPopUpParameters
		{
			//Textコンポーネントパラメータ
			public Text purchaseDescriptionText;

			public Text userTitleText;

			public Transform userCurrency;

			public Text userCurrencyCountText;		//ユーザーの保持通貨数

			public Transform userGold;

			public Text userGoldCountText;

			public Text cancelButtonText;

			public Text buyButtonText;
		}
	}
}
