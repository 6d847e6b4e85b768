/*
 * Carries out a shop purchase for the product held in HomeManageSingleton's shopConfirmParam.
 * Types 2 and 3 go straight to the server's buyShopItem table with an empty receipt. Type 1 first
 * goes through the store via IAPWrapper and then sends the receipt it gets back. The command stays
 * retained across these callbacks. The server result then either updates the model through
 * IShopService and opens the buy result view, or sends the game to the title scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.command.impl;
using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.injector.api;
using IAPLib.vt.root;

namespace BrateRel.vt.root
{
	/// <summary>
	/// 追加課金結果コマンド
	/// </summary>
	public class BuyResultCommand : EventBaseCommand
	{
		
		/// <summary>
		/// ドロップ情報
		/// </summary>
		/// <value>parameters</value>
		public KeyValuePair<string, string>[] parameters;	
		
		/// <summary>
		/// 商品情報
		/// </summary>
		/// <value>purchase</value>
		public ShopConfirmParams purchase;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		public BuyResultCommand(){}

		/// <summary>
		/// ContextView
		/// </summary>
		/// <value>パラメータは自動取得される</value>
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView {get; set;}			
		
		/// <summary>
		/// ショップサービス情報
		/// </summary>
		/// <value>パラメータは自動取得される</value>
		[Inject]
		public IShopService service {get; set;}
		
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
			// When StartActiveIndicator returns false the command does nothing, so no request is
			// sent and Retain is never called.
			if(NavigationDialogUtils.StartActiveIndicator(this.contextView.GetComponent<MonoBehaviour>())) {
				// Retain keeps the command alive until Release in SetBuySuccess or SetBuyFaild,
				// because the results arrive later through callbacks.
				Retain();
				purchase = HomeManageSingleton.Instance().shopConfirmParam;
				if(purchase.ProductType == 2 || 
					purchase.ProductType == 3)
				{
					SetDataLinsener(true, SetBuySuccess, SetBuyFaild);								
					
					// The array is kept in a field so that SetBuyFaild can send the same request
					// again.
					parameters = new KeyValuePair<string,string>[3];
					parameters[0] = new KeyValuePair<string, string>("receipt", string.Empty);
					parameters[1] = new KeyValuePair<string, string>("productId", purchase.ProductId.ToString());
					parameters[2] = new KeyValuePair<string, string>("category", purchase.ProductType.ToString());
						
					this.dataServer.OnSetTableValues("buyShopItem", parameters);
				}
				else if(purchase.ProductType == 1)
				{
					IAPWrapper.BuyItem(purchase.UnibillId, BuySuccess, BuyFailed);
				}
			}			
		}
		
		private void BuySuccess(BuyItemResponse response)
		{
			SetDataLinsener(true, SetBuySuccess, SetBuyFaild);
			
			parameters = new KeyValuePair<string,string>[3];
			parameters[0] = new KeyValuePair<string, string>("category", "1");
			// For store purchases the server gets UnibillId as productId and the store's receipt,
			// with category fixed to "1".
			parameters[1] = new KeyValuePair<string, string>("productId", this.purchase.UnibillId);
			parameters[2] = new KeyValuePair<string, string>("receipt", response.data.receipt);
				
			this.dataServer.OnSetTableValues("buyShopItem", parameters);
		}
		
		private void BuyFailed(BuyItemStatus status)
		{
			// A cancel only stops the indicator and reports Error_buyFailed. Failure and deferred
			// show a message box whose button calls CommunicationError, which raises the same
			// event.
			if(status == BuyItemStatus.CANCELED) {
				NavigationDialogUtils.StopActiveIndicator();
				
				this.dispatcher.Dispatch(ShopEvent.Error_buyFailed);
			}
			if(status == BuyItemStatus.FAILURE) {
				NavigationDialogUtils.StopActiveIndicator();
				
				NavigationDialogUtils.OpenCustomMessageBox(CustomDialogUtils.ButtonType.one,"", LabelUtils.GetLabel("ErrMsg_00000009"),CommunicationError);																			       					    							
			}
			if(status == BuyItemStatus.DEFERRED) {
				NavigationDialogUtils.StopActiveIndicator();
				
				NavigationDialogUtils.OpenCustomMessageBox(CustomDialogUtils.ButtonType.one,"", LabelUtils.GetLabel("ErrMsg_00000009"),CommunicationError);																			       					    							
			}
		}
		
		public void CommunicationError()
		{
			this.dispatcher.Dispatch(ShopEvent.Error_buyFailed);		
		}
		
		/// <summary>
		/// 課金処理
		/// </summary>
		/// <param name="evt">IEvent</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		private void SetBuySuccess (IEvent evt)
		{					
			SetDataLinsener(false, SetBuySuccess, SetBuyFaild);
			
			if(purchase.ProductType == 1) {
				// A type 1 purchase clears the locally saved receipt once the server has accepted
				// it, so PurchaseConfirmCommand will not send it again on its next run.
				IAPPlugin.DeleteSavedReceipt();
			}
			
			service.ShopUpdateJson(evt.data.ToString());
			
			NavigationDialogUtils.StopActiveIndicator();

			this.dispatcher.Dispatch(ShowCmdMediaEvent.BuyResultView);
		
			Release();
		}
		
		private void SetBuyFaild (IEvent evt)
		{			
			int httpCode = (int)evt.data;
			// A code of -1 resends the same parameters and returns without Release, keeping the
			// listeners and the command alive for the retry's result.
			if (httpCode == -1)
			{
				this.dataServer.OnSetTableValues("buyShopItem", parameters);
				return;
			}
			else
			{
				NavigationDialogUtils.StopActiveIndicator();
				
				SetDataLinsener(false, SetBuySuccess, SetBuyFaild);
				
				// Any other code ends the purchase and loads the title scene.
				this.dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
			}

			Release();
		}
	}
}
