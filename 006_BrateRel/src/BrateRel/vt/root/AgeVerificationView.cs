/*
 * Drives the age-verification popup shown before a shop purchase. init fills any UI reference the
 * inspector left empty by following fixed child paths under RootBaseModel.AgeVerificationCanvas,
 * then sets every text from localized labels. Both button handlers hide that canvas. Closing also
 * restores input on the shop canvas. Confirming marks the first purchase in PlayerPrefs and raises
 * ShowViewMediaEvent.PurchaseConfirm, which AgeVerificationMediator forwards to the context as
 * ShowMediaCmdEvent.PurchaseConfirm so that PurchaseConfirmCommand runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	/// <summary>
	/// 年齢確認画面
	/// </summary>
	public class AgeVerificationView : ShowBaseView
	{
		/// <summary>
		/// 文章情報
		/// </summary>
		[SerializeField]
		private AgeTexts texts;
		
		/// <summary>
		/// 選択要素情報
		/// </summary>
		[SerializeField]
		private AgeSelect junior;
		
		/// <summary>
		/// 選択要素情報
		/// </summary>
		[SerializeField]
		private AgeSelect senior;
		
		/// <summary>
		/// 選択要素情報
		/// </summary>
		[SerializeField]
		private AgeSelect younger;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		public AgeVerificationView(){}
		
		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		internal void init()
		{			
			// Runs before any of the lookups below, all of which read
			// RootBaseModel.AgeVerificationCanvas.
			RootBaseModel.commInitShop();
		    
			// Each reference is looked up only when it is null, so values wired in the inspector
			// take precedence and a repeated init call skips the search.
			if(texts.content == null)
			{
				texts.content = RootBaseModel.AgeVerificationCanvas.FindChild("Offset/Background/Center/Window/Top/DescriptionText").GetComponent<Text>();
			}
			
			//首先找到生年月日選択用按鈕Youth
			if(junior.selectButton == null)
			{
				junior.selectButton = RootBaseModel.AgeVerificationCanvas.FindChild("Offset/Background/Center/Window/Bottom/SelectButtons/Junior/Button");
			}
			// The label is searched under junior.selectButton, so the button lookup above must run
			// first; senior and younger follow the same order.
			if(junior.btnName == null)
			{
				junior.btnName = junior.selectButton.FindChild("Text").transform.GetComponent<Text>();
			}
			if(junior.limit == null)
			{
				junior.limit = RootBaseModel.AgeVerificationCanvas.FindChild("Offset/Background/Center/Window/Bottom/AgeSelectContentText/under16YearsOfAge/Text").transform.GetComponent<Text>();
			}
					
			if(senior.selectButton == null)
			{
				senior.selectButton = RootBaseModel.AgeVerificationCanvas.FindChild("Offset/Background/Center/Window/Bottom/SelectButtons/Senior/Button");
			}
			if(senior.btnName == null)
			{
				senior.btnName = senior.selectButton.FindChild("Text").transform.GetComponent<Text>();
			}
			if(senior.limit == null)
			{
				senior.limit = RootBaseModel.AgeVerificationCanvas.FindChild("Offset/Background/Center/Window/Bottom/AgeSelectContentText/between19YearsOld/Text").transform.GetComponent<Text>();
			}
			
			if(younger.selectButton == null)
			{
				younger.selectButton = RootBaseModel.AgeVerificationCanvas.FindChild("Offset/Background/Center/Window/Bottom/SelectButtons/Younger/Button");
			}
			if(younger.btnName == null)
			{
				younger.btnName = younger.selectButton.FindChild("Text").transform.GetComponent<Text>();
			}
			if(younger.limit == null)
			{
				younger.limit = RootBaseModel.AgeVerificationCanvas.FindChild("Offset/Background/Center/Window/Bottom/AgeSelectContentText/yearsOf20AgeOrOlder/Text").transform.GetComponent<Text>();
			}
			
			// The texts are set only after every reference is resolved, because
			// InitAgeVerifiUIDefault writes to all seven Text fields without checking them.
			InitAgeVerifiUIDefault();
		}
		
		/// <summary>
		/// 初期化年齢層選択画面
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		public void InitAgeVerifiUIDefault()
		{
			// Each label key goes to one field: first the description, then, for each age band,
			// its button caption followed by its condition text.
			texts.content.text = LabelUtils.GetLabel("Shop_00000009");
			junior.btnName.text = LabelUtils.GetLabel("Shop_00000028");
			junior.limit.text = LabelUtils.GetLabel("Shop_00000010");
			senior.btnName.text = LabelUtils.GetLabel("Shop_00000029");
			senior.limit.text = LabelUtils.GetLabel("Shop_00000011");
			younger.btnName.text = LabelUtils.GetLabel("Shop_00000030");
			younger.limit.text = LabelUtils.GetLabel("Shop_00000012");
		}
		
		/// <summary>
		/// 年齢層選択画面を閉じる
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		public void OnCloseButtonClick()
		{			
			this.dispatcher.Dispatch("PlaySE", "SE047");	
			RootBaseModel.AgeVerificationCanvas.gameObject.SetActive(false);
			// The shop canvas raycaster is switched back on so the shop under the popup receives
			// clicks again; the confirm path below leaves the raycaster as it is.
			RootBaseModel.ShopCanvas.GetComponent<GraphicRaycaster>().enabled = true;
		}		
		
		/// <summary>
		/// 年齢層選択画面を閉じる
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		public void OnPurchaseConfirmStart()
		{			
			// The flag is written only while it still reads 0, so after the first confirmation it
			// stays at 1.
			if(PlayerPrefsUtils.GetIntFromPlayerPrefs("FirstPurchase", 0) == 0)
			{
				PlayerPrefsUtils.SetIntToPlayerPrefs("FirstPurchase",1);
			}
			
			this.dispatcher.Dispatch("PlaySE", "SE047");	
			RootBaseModel.AgeVerificationCanvas.gameObject.SetActive(false);
			// Sent on the view's own dispatcher; AgeVerificationMediator listens for it and
			// re-dispatches ShowMediaCmdEvent.PurchaseConfirm, which ShopContext maps to
			// PurchaseConfirmCommand.
			this.dispatcher.Dispatch(ShowViewMediaEvent.PurchaseConfirm);
		}
		
		/// <summary>
		/// 確認文字情報
		/// </summary>
		[Serializable]
		private class AgeTexts
		{
			/// <summary>
			/// 文章情報
			/// </summary>
			public Transform info;
			
			/// <summary>
			/// 文章のTitle
			/// </summary>
			public Text title;
			
			/// <summary>
			/// 文章のContent
			/// </summary>
			public Text content;	
		}
		
		/// <summary>
		/// 確認文字情報
		/// </summary>
		[Serializable]
		private class AgeSelect
		{
			/// <summary>
			/// 選択要素情報
			/// </summary>
			public Transform selectButton;
			
			/// <summary>
			/// 選択要素のボタン名称
			/// </summary>
			public Text btnName;
			
			/// <summary>
			/// 選択要素の年齢条件
			/// </summary>
			public Text limit;
		}			
	}
}
