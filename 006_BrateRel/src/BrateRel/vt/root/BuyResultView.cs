/*
 * Shows the result of a shop purchase. init resolves any UI references left empty in the Inspector
 * by looking them up by path under the BuyResultCanvas, then writes the fixed labels.
 * InitBuyResultViewData later fills in the bought item and the held gem count from the shared shop
 * confirm parameters. The close button hides the canvas and gives clicks back to the shop canvas.
 */
using UnityEngine;
using System;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine.UI;

namespace BrateRel.vt.root{
	public class BuyResultView : ShowBaseView {

		/// <summary>
		/// Inspector-assigned references for the purchase description window; init looks up any
		/// that are left empty.
		/// </summary>
		[Serializable]
		private class BuyInfo{
			public Transform textWindow;
			public Text description;
			public Image buyIcon;
		}

		[Serializable]
		private class UserHoldCurrency
		{
			public Transform uHCurWindow;
			public Text title;
			public Text number;
			public Image icon;
		}

		[Serializable]
		private class ItemImage
		{
			public Sprite gemImage;
			public Sprite medalImage;
			public Sprite vitalityImage;
		}

		[SerializeField]
		private BuyInfo buyInfo;

		[SerializeField]
		private UserHoldCurrency userHoldCurrency;

		[SerializeField]
		private ItemImage itemImage;

		[SerializeField]
		private Text shutBtnName;

		/// <summary>
		/// Each reference is only searched for when it is null, so Inspector values take
		/// precedence. If a path is missing, FindChild returns null and the following GetComponent
		/// call throws. textWindow and uHCurWindow must be resolved before the children searched
		/// under them.
		/// </summary>
		internal void init() {
			if(buyInfo.textWindow == null)
			{
				buyInfo.textWindow = RootBaseModel.BuyResultCanvas.FindChild("Offset/Background/Top/Center/Window").transform;
			}
			if(buyInfo.description == null)
			{
				buyInfo.description = buyInfo.textWindow.FindChild("DescriptionText").GetComponent<Text>();
			}
			if(buyInfo.buyIcon == null)
			{
				buyInfo.buyIcon = buyInfo.textWindow.FindChild("BuyIconImage").GetComponent<Image>();
			}

			if(userHoldCurrency.uHCurWindow == null)
			{
				userHoldCurrency.uHCurWindow = RootBaseModel.BuyResultCanvas.FindChild("Offset/Background/Top/Center/UHCurWindow").transform;
			}

			if(userHoldCurrency.title == null)
			{
				userHoldCurrency.title = userHoldCurrency.uHCurWindow.FindChild("Title").GetComponent<Text>();
			}
			if(userHoldCurrency.number == null)
			{
				userHoldCurrency.number = userHoldCurrency.uHCurWindow.FindChild("Number").GetComponent<Text>();
			}
			if(userHoldCurrency.icon == null)
			{
				userHoldCurrency.icon = userHoldCurrency.uHCurWindow.FindChild("Icon").GetComponent<Image>();
			}

			if(shutBtnName == null)
			{
				shutBtnName = RootBaseModel.BuyResultCanvas.FindChild("Offset/Background/Bottom/Left/Buttons/Cancel/Text").transform.GetComponent<Text>();
			}

			InitBuyResultUIDefault();
		}
		
		private void InitBuyResultUIDefault(){
			//ユーザー保有通貨
			userHoldCurrency.title.text = LabelUtils.GetLabel("Shop_00000019");
			//花火アイコンを初期化する
			userHoldCurrency.icon.sprite = itemImage.gemImage;
			//閉じるボタン
			shutBtnName.text = LabelUtils.GetLabel("Shop_00000020");
		}

		public void OnCloseButtonClick()
		{
			//SE
			dispatcher.Dispatch ("PlaySE","SE047");
			RootBaseModel.BuyResultCanvas.gameObject.SetActive(false);
			// Turning the shop canvas's GraphicRaycaster back on lets that canvas receive clicks
			// again once this popup is hidden.
			RootBaseModel.ShopCanvas.GetComponent<GraphicRaycaster>().enabled = true;
		}

		public void InitBuyResultViewData(){
			ShopConfirmParams data = HomeManageSingleton.Instance().shopConfirmParam;
			ComponentUtils.SetActiveTransform(RootBaseModel.BuyResultCanvas,true);

			// For example, ProductType Medal with ProductNumber 5 formats label Shop_00000023 with
			// "5" and shows the medal sprite. A type outside these three cases leaves the previous
			// description and icon in place.
			switch((GoodsType)data.ProductType)
			{
			case GoodsType.Star:
				buyInfo.description.text=string.Format(LabelUtils.GetLabel("Shop_00000022"),data.ProductNumber.ToString());
				buyInfo.buyIcon.sprite = itemImage.gemImage;
				break;
				
			case GoodsType.Medal:
				buyInfo.description.text=string.Format(LabelUtils.GetLabel("Shop_00000023"),data.ProductNumber.ToString());
				buyInfo.buyIcon.sprite = itemImage.medalImage;
				break;
				
			case GoodsType.Vitality:
				buyInfo.description.text=string.Format(LabelUtils.GetLabel("Shop_00000024"),data.ProductNumber.ToString());
				buyInfo.buyIcon.sprite = itemImage.vitalityImage;
				break;
			}
			// The held gem count is written for every product type, not only for gems.
			userHoldCurrency.number.text = data.holdGemNumber.ToString();
		}
	}
}
