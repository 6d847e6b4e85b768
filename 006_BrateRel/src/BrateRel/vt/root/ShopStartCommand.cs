using UnityEngine;
using UnityEngine.UI;
using strange.extensions.command.impl;
using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.injector.api;
using LitJson;

namespace BrateRel.vt.root
{
	/// <summary>
	/// HOMEからの遷移先
	/// </summary>
	public class ShowSceneEvent
	{
		/// <summary>
		/// These values are scene names, so they must match the scenes exactly.
		/// </summary>
		public const string Star = "StarShopScene";
		public const string Flag = "FlagShopScene";	
	}		
	
	/// <summary>
	/// ショップコマンド
	/// </summary>
	public class ShopEvent
	{
		/// <summary>
		/// 主要なインタフェース CanvasActiveControll.cs で使用					
		/// </summary>
		public const string CanvasActiveControll = "CanvasActiveControll";
		
		/// <summary>
		/// 初期化用					
		/// </summary>
		public const string LoadHomeShop = "LoadHomeShop";							
		
		/// <summary>
		/// GemShop_Close
		/// </summary>
		public const string GemShop_Close = "GemShop_Close";
		/// <summary>
		/// GemShop_Active
		/// </summary>
		public const string GemShop_Active = "GemShop_Active";
		
		/// <summary>
		/// MedalShop_Close
		/// </summary>
		public const string MedalShop_Close = "MedalShop_Close";
		/// <summary>
		/// MedalShop_Active
		/// </summary>
		public const string MedalShop_Active = "MedalShop_Active";
		
		/// <summary>
		/// VitalityShop_Close
		/// </summary>
		public const string VitalityShop_Close = "VitalityShop_Close";
		/// <summary>
		/// VitalityShop_Active
		/// </summary>
		public const string VitalityShop_Active = "VitalityShop_Active";
		
		/// <summary>
		/// SetShop_Close
		/// </summary>
		public const string SetShop_Close = "SetShop_Close";
		/// <summary>
		/// SetShop_Active
		/// </summary>
		public const string SetShop_Active = "SetShop_Active";			
		
		/// <summary>
		/// FundsPack_Close
		/// </summary>
		public const string FundsPack_Close = "FundsPack_Close";
		/// <summary>
		/// FundsPack_Active
		/// </summary>
		public const string FundsPack_Active = "FundsPack_Active";
		
		/// <summary>
		/// AgeVerification_Close
		/// </summary>
		public const string AgeVerification_Close = "AgeVerification_Close";
		/// <summary>
		/// AgeVerification_Active
		/// </summary>
		public const string AgeVerification_Active = "AgeVerification_Active";
		
		/// <summary>
		/// PurchaseConfirm_Close
		/// </summary>
		public const string PurchaseConfirm_Close = "PurchaseConfirm_Close";
		/// <summary>
		/// PurchaseConfirm_Active
		/// </summary>
		public const string PurchaseConfirm_Active = "PurchaseConfirm_Active";
		
		/// <summary>
		/// GemLack_Close
		/// </summary>
		public const string GemLack_Close = "GemLack_Close";
		/// <summary>
		/// GemLack_Active
		/// </summary>
		public const string GemLack_Active = "GemLack_Active";
		
		/// <summary>
		/// BuyResult_Close
		/// </summary>
		public const string BuyResult_Close = "BuyResult_Close";
		/// <summary>
		/// BuyResult_Active
		/// </summary>
		public const string BuyResult_Active = "BuyResult_Active";
		
		/// <summary>
		/// Error_Close
		/// </summary>
		public const string Error_Close = "Error_Close";
		/// <summary>
		/// Error_Active
		/// </summary>
		public const string Error_Active = "Error_Active";
		
		/// <summary>
		/// エラーの種類判断用					
		/// </summary>
		public const string SelectButton = "SelectButton";	

		/// <summary>
		/// 購入処理中断
		/// </summary>
		public const string Error_buyFailed = "Error_buyFailed";

	}		
	
	/// <summary>
	/// ショップコマンドの起動
	/// </summary>
	public class ShopStartCommand : EventCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		public ShopStartCommand(){}		
			
		/// <summary>
		/// ContextView
		/// </summary>
		/// <value>パラメータは自動取得される</value>
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView {get;set;}
		
		/// <summary>
		/// コマンドの実行
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		public override void Execute()
		{
			// initData runs synchronously, so Release follows at once.
			Retain();
			initData();
			Release();
		}
		
		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		private void initData()
		{						
			// The home objects are hidden while the shop is shown.
			HomeManageSingleton.Instance().setHomeObjectShow(false);

			//StartCommandでは前シーンからのCanvasが残るので削除
			ShopModel model = HomeManageSingleton.Instance().homeManageModel.shopModel;
			// DestroyImmediate removes the leftover option canvas within this frame, before the
			// shop is loaded.
			if(GameObject.Find("OptionContextRoot") != null)
				GameObject.DestroyImmediate(GameObject.Find("OptionContextRoot"));
			
			// The shop screen is built from the shopModel already held by HomeManageSingleton.
			this.dispatcher.Dispatch(ShowCmdMediaEvent.LoadHomeShop, model);
		}
	}
}
