using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
	/// <summary>
	/// 年齢確認画面Mediator
	/// </summary>
	public class AgeVerificationMediator : EventMediator
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		public AgeVerificationMediator(){}
	
		/// <summary>
		/// AgeVerificationView
		/// </summary>
		/// <value>パラメータは自動取得される</value>
		[Inject]
		public AgeVerificationView view {get; set;}

		/// <summary>
		/// 画面表示と登録
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		public override void OnRegister()
		{			
			// The view is initialised before the listener is added.
			view.init();			
			// The view raises this event when the user picks an age; the mediator turns it into
			// the command event.
			view.dispatcher.AddListener(ShowViewMediaEvent.PurchaseConfirm, OnPurchaseConfirm);		
		}
		
		/// <summary>
		/// 画面削除
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		public override void OnRemove()
		{			
			// The listener is removed here to match OnRegister, so a removed view leaves no
			// handler behind.
			view.dispatcher.RemoveListener(ShowViewMediaEvent.PurchaseConfirm, OnPurchaseConfirm);		
		}
		
		/// <summary>
		/// 年齢層選択画面を閉じる
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		public void OnPurchaseConfirm()
		{			
			// This dispatch runs PurchaseConfirmCommand through the context's command binding.
			this.dispatcher.Dispatch(ShowMediaCmdEvent.PurchaseConfirm);							
		}				
	}

}
