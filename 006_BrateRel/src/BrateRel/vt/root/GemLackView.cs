/*
 * Popup for too few gems on the GemLackCanvas. init finds unassigned widgets under the window path
 * and writes the fixed label texts once, and InitGemLackView shows the canvas. The two buttons
 * hide it again, and one of them also switches the shop to its gem tab.
 */
using UnityEngine;
using System;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace BrateRel.vt.root{
	public class GemLackView : ShowBaseView {

		[Serializable]
		private class MainInfo
		{
			public Transform textWindow;
			public Image icon;
			public Text currencyInfo;
			public Text description;
		}

		[SerializeField]
		private MainInfo mainInfo;

		[SerializeField]
		private Text returnToShopBtnName;
	
		/// <summary>
		/// icon, currencyInfo and description are searched under textWindow, so textWindow is
		/// resolved first. A wrong path makes FindChild return null, and the GetComponent call then
		/// throws.
		/// </summary>
		internal void init() {
			if(mainInfo.textWindow == null)
			{
				mainInfo.textWindow = RootBaseModel.GemLackCanvas.FindChild("Offset/Background/Top/Center/Window").transform;
			}

			if(mainInfo.icon == null)
			{
				mainInfo.icon = mainInfo.textWindow.FindChild("Icon").GetComponent<Image>();
			}
			if(mainInfo.currencyInfo == null)
			{
				mainInfo.currencyInfo = mainInfo.textWindow.FindChild("CurrencyInfo").GetComponent<Text>();
			}
			if(mainInfo.description == null)
			{
				mainInfo.description = mainInfo.textWindow.FindChild("Description").GetComponent<Text>();
			}

			if(returnToShopBtnName == null)
			{
				returnToShopBtnName = RootBaseModel.GemLackCanvas.FindChild("Offset/Background/Bottom/Left/Buttons/ShopButton/Text").transform.GetComponent<Text>();
			}

			InitGemLackUIDefault();
		}

		private void InitGemLackUIDefault(){
			//通貨が足りない
			mainInfo.currencyInfo.text = LabelUtils.GetLabel("Shop_00000025");
			//%1 %3枚足りません。花火を購入してください。
			mainInfo.description.text = LabelUtils.GetLabel("Shop_00000026");
			//かる缶と交換所へ
			returnToShopBtnName.text = LabelUtils.GetLabel("Shop_00000027");
		}

		public void OnCloseButtonClick()
		{
			//SE
			dispatcher.Dispatch ("PlaySE","SE047");
			Debug.Log ("----");
			RootBaseModel.GemLackCanvas.gameObject.SetActive(false);
			RootBaseModel.ShopCanvas.GetComponent<GraphicRaycaster>().enabled = true;
		}

		public void GemLackReturnToShop()
		{
			//SE
			dispatcher.Dispatch ("PlaySE","SE047");
			Debug.Log ("----");
			// Hides the popup and re-enables the shop canvas's raycaster before the tab switch.
			// The ShopView is found as a sibling under this object's parent, so the call throws if
			// no such sibling exists.
			RootBaseModel.GemLackCanvas.gameObject.SetActive(false);
			RootBaseModel.ShopCanvas.GetComponent<GraphicRaycaster>().enabled = true;
			transform.parent.FindChild("ShopView").GetComponent<ShopView>().OnGemTabButtonClick();
		}

		public void InitGemLackView(){
			RootBaseModel.GemLackCanvas.gameObject.SetActive(true);
		}
	}
}
