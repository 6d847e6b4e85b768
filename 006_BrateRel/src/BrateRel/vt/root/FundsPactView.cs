/*
 * Legal-notice popup on the FundsPactCanvas. init resolves the button labels and three notice
 * panels, each with a scrolling text, then sets the button captions. Two handlers choose which
 * single panel is visible and fill its text from labels. Closing hides the canvas, closes the web
 * view and re-enables clicks on the shop canvas.
 */
using UnityEngine;
using System;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine.UI;

namespace BrateRel.vt.root{
	public class FundsPactView : ShowBaseView {

		/// <summary>
		/// Serialized group for the bottom button row; init looks up any entries left empty in the
		/// Inspector under buttonParent.
		/// </summary>
		[Serializable]
		private class ButtonNames
		{
			public Transform buttonParent;
			public Text legalNotices;
			public Text freeGetStar;
		}

		[SerializeField]
		private ButtonNames buttonNames;

		public RectTransform webviewDisplayPanel;

		//asset display window
		private Transform iosDisplayPanel;
		private Transform androidDisplayPanel;
		private Transform assetSettlementDisplayPanel;
		private Text specifiedCommercialIosText;
		private Text specifiedCommercialAndroidText;
		private Text assetSettlementDisplayText;
		



		internal void init() {
			if(buttonNames.buttonParent == null)
			{
				buttonNames.buttonParent = RootBaseModel.FundsPactCanvas.FindChild("Offset/Background/Bottom").transform;
			}

			if(buttonNames.legalNotices == null)
			{
				buttonNames.legalNotices = buttonNames.buttonParent.FindChild("Left/LegalNoticesButton/Text").GetComponent<Text>();
			}
			if(buttonNames.freeGetStar == null)
			{
				buttonNames.freeGetStar = buttonNames.buttonParent.FindChild("Right/GetGemButton/Text").GetComponent<Text>();
			}

			// The panel and text fields are private and not serialized, so they start null and are
			// always found by path here. Each text sits at ScrollArea/Text under its panel, which
			// is why the panels are resolved first.
			if(iosDisplayPanel == null)
			{
				iosDisplayPanel = RootBaseModel.FundsPactCanvas.FindChild("Offset/Background/Top/Left/BackWindow/IOSDisplayPanel").transform;
			}
			if(androidDisplayPanel == null)
			{
				androidDisplayPanel = RootBaseModel.FundsPactCanvas.FindChild("Offset/Background/Top/Left/BackWindow/AndroidDisplayPanel").transform;
			}
			if(assetSettlementDisplayPanel == null)
			{
				assetSettlementDisplayPanel = RootBaseModel.FundsPactCanvas.FindChild("Offset/Background/Top/Left/BackWindow/AssetSettlementDisplayPanel").transform;
			}

			if(specifiedCommercialIosText == null)
			{
				specifiedCommercialIosText = iosDisplayPanel.FindChild("ScrollArea/Text").GetComponent<Text>();
			}
			if(specifiedCommercialAndroidText == null)
			{
				specifiedCommercialAndroidText = androidDisplayPanel.FindChild("ScrollArea/Text").GetComponent<Text>();
			}
			if(assetSettlementDisplayText == null)
			{
				assetSettlementDisplayText = assetSettlementDisplayPanel.FindChild("ScrollArea/Text").GetComponent<Text>();
			}
			InitPurchaseConfirmUIDefault();
		}

		private void InitPurchaseConfirmUIDefault(){
			buttonNames.legalNotices.text = LabelUtils.GetLabel("Shop_00000006");
			//無料花火を取得
			buttonNames.freeGetStar.text = LabelUtils.GetLabel("Shop_00000003");
		}

		public void OnCloseButtonClick()
		{
			//SE
			dispatcher.Dispatch ("PlaySE","SE047");
			RootBaseModel.FundsPactCanvas.gameObject.SetActive(false);
			// The web view is closed through the UniWebUtils singleton at the same time as the
			// canvas is hidden.
			MonoSingleton<UniWebUtils>.Instance.CloseWebView();
			RootBaseModel.ShopCanvas.GetComponent<GraphicRaycaster>().enabled = true;
		}

		//切れ資産決済法に基づく法律
		public void OnChangeFundsPackCited(){
			// Exactly one of the three panels ends up active: here it is the asset-settlement
			// panel, whose text is set to label Shop_00000035.
			ComponentUtils.SetActiveGameobject(iosDisplayPanel.gameObject,false);
			ComponentUtils.SetActiveGameobject(androidDisplayPanel.gameObject,false);
			ComponentUtils.SetActiveGameobject(assetSettlementDisplayPanel.gameObject,true);
			assetSettlementDisplayText.text = LabelUtils.GetLabel("Shop_00000035");
		}

		//特定商取引法に基づく表記
		public void OnChangeSpecifiedCommercialCited(){
			// Shows the Android panel and hides the other two. Its text is label Shop_00000034
			// followed directly by Shop_00000033, with no separator.
			ComponentUtils.SetActiveGameobject(androidDisplayPanel.gameObject,true);
			ComponentUtils.SetActiveGameobject(iosDisplayPanel.gameObject,false);
			ComponentUtils.SetActiveGameobject(assetSettlementDisplayPanel.gameObject,false);
			
			specifiedCommercialAndroidText.text = LabelUtils.GetLabel("Shop_00000034") + LabelUtils.GetLabel("Shop_00000033");

		}
		public void NotifyFundsPackActive(){
			RootBaseModel.FundsPactCanvas.gameObject.SetActive(true);
		}
	}
}
