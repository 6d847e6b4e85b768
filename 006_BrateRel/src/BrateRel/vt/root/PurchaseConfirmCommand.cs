/*
 * Prepares the purchase confirmation screen. If a store receipt from an earlier purchase is still
 * saved, it is first sent to the server's buyShopItem table and the returned currencies are
 * applied to the home model. Then, or directly when no receipt is saved, ShopConfirmViewInit fills
 * shopConfirmParam with the product's count and price from the shop lists and with the player's
 * current holdings. It then dispatches ShowCmdMediaEvent.PurchaseConfirm. The command stays
 * retained from Execute until a Release call.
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
using LitJson;
using IAPLib.vt.root;
using System.Linq;

namespace BrateRel.vt.root
{
	/// <summary>
	/// 購入確認コマンド
	/// </summary>
	public class PurchaseConfirmCommand : EventBaseCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		public PurchaseConfirmCommand(){}

		/// <summary>
		/// ContextView
		/// </summary>
		/// <value>パラメータは自動取得される</value>
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView {get;set;}
		
		/// <summary>
		/// データ設定
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		public KeyValuePair<string, string>[] starShopParame;
		public override void Execute()
		{
			// Retained up front because the saved-receipt path finishes in a server callback.
			Retain();
						
			if(IAPPlugin.SavedReceiptExists())
			{
				SetDataLinsener(true, ShopUpdateSuccess, ShopUpdateDataFaild);								
				// Kept in a field so that ShopUpdateDataFaild can resend the same request.
				starShopParame = new  KeyValuePair<string,string> [3];
				starShopParame[0] = new KeyValuePair<string, string> ("receipt", IAPWrapper.GetSavedReceipt().receipt);
				starShopParame[1] = new KeyValuePair<string, string> ("productId", IAPWrapper.GetSavedReceipt().productId);
				// Category "1" is the same value BuyResultCommand sends after a type 1 store
				// purchase.
				starShopParame[2] = new KeyValuePair<string, string>("category", "1");
				
				//先把進度給Server
				this.dataServer.OnSetTableValues("buyShopItem", starShopParame);
			}
			else {
				ShopConfirmViewInit();
			}
				
		}
		
		/// <summary>
		/// 挿入成功
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		public void ShopUpdateSuccess(IEvent evt)
		{
			SetDataLinsener(false, ShopUpdateSuccess, ShopUpdateDataFaild);
			
			// The receipt is deleted once the server has accepted it, so the next Execute goes
			// straight to ShopConfirmViewInit.
			IAPPlugin.DeleteSavedReceipt();
			
			// Performs the same currency update as ShopService.ShopUpdateJson, except for the hold
			// fields of shopConfirmParam, which ShopConfirmViewInit sets afterwards from
			// profileInfo.
			ShopUpdateModel data = JsonMapper.ToObject<ShopUpdateModel>(evt.data.ToString());
			if(data.starLatestRecord != null)
					HomeManageSingleton.Instance ().homeManageModel.starLatestRecord = data.starLatestRecord;
						
			if(data.profileCurrency != null) {
				HomeManageSingleton.Instance ().homeManageModel.profileInfo.userStar = data.profileCurrency.userStar;	
				HomeManageSingleton.Instance ().homeManageModel.profileInfo.userGold = data.profileCurrency.userGold;
				HomeManageSingleton.Instance ().homeManageModel.profileInfo.vitality = data.profileCurrency.vitality;
			}

			ShopConfirmViewInit();
		}
		/// <summary>
		/// 挿入失敗
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		public void ShopUpdateDataFaild(IEvent evt)
		{
			int httpCode = (int)evt.data;
			
			// On -1 the request is sent again with the same parameters, and the method returns
			// without Release so the command waits for that result.
			if (httpCode == -1)
			{
				this.dataServer.OnSetTableValues("buyShopItem", starShopParame);
				IAPPlugin.DeleteSavedReceipt();								
				return;
			}
			else if(httpCode == 409){
				SetDataLinsener(false, ShopUpdateSuccess, ShopUpdateDataFaild);								
				IAPWrapper.DeleteSavedReceipt();
				ShopConfirmViewInit();
			}
			else
			{
				SetDataLinsener(false, ShopUpdateSuccess, ShopUpdateDataFaild);	
				
				this.dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
			}
			
			Release();
		}
				
		/// <summary>
		/// ショップ情報設定
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		public void ShopConfirmViewInit()
		{
			ShopConfirmParams purchase = HomeManageSingleton.Instance().shopConfirmParam;
			// The list searched depends on the type: star items for 1, medal items for 2 and
			// vitality items for 3. For example, type 2 with ProductId "m1" and a medal entry
			// {productId "m1", number 10, price 50} gives ProductNumber 10 and NeedGemNumber 50.
			// For types 2 and 3, ProductPrice keeps its previous value.
			if(purchase.ProductType == 1)
			{
				purchase.ProductPrice = HomeManageSingleton.Instance().homeManageModel.shopModel.starInfoList
					.FirstOrDefault(x => x.productId == purchase.ProductId).price;
				purchase.ProductNumber = HomeManageSingleton.Instance().homeManageModel.shopModel.starInfoList
					.FirstOrDefault(x => x.productId == purchase.ProductId).number;
								
			}else if(purchase.ProductType == 2 || 
					   purchase.ProductType == 3) {
			
				if(purchase.ProductType == 2)
				{
					purchase.ProductNumber = HomeManageSingleton.Instance().homeManageModel.shopModel.medalInfoList
						.FirstOrDefault(x => x.productId == purchase.ProductId).number;
					purchase.NeedGemNumber = HomeManageSingleton.Instance().homeManageModel.shopModel.medalInfoList
						.FirstOrDefault(x => x.productId == purchase.ProductId).price;
				}
				else
				{
					purchase.ProductNumber = HomeManageSingleton.Instance().homeManageModel.shopModel.vitalityInfoList
						.FirstOrDefault(x => x.productId == purchase.ProductId).number;
					purchase.NeedGemNumber = HomeManageSingleton.Instance().homeManageModel.shopModel.vitalityInfoList
						.FirstOrDefault(x => x.productId == purchase.ProductId).price;				
				}										
				
				HomeManageSingleton.Instance().shopConfirmParam.NeedGemNumber = purchase.NeedGemNumber;	
			}
			
			HomeManageSingleton.Instance().shopConfirmParam.ProductPrice = purchase.ProductPrice;	
			HomeManageSingleton.Instance().shopConfirmParam.ProductNumber = purchase.ProductNumber;
			// Holdings are copied from profileInfo at this point, so the confirm screen shows the
			// balances as they stand after any receipt update above.
			HomeManageSingleton.Instance().shopConfirmParam.holdGemNumber = HomeManageSingleton.Instance().homeManageModel.profileInfo.userStar;
			HomeManageSingleton.Instance().shopConfirmParam.holdGoldNumber = HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold;
			HomeManageSingleton.Instance().shopConfirmParam.holdVitalityNumber = HomeManageSingleton.Instance().homeManageModel.profileInfo.vitality;
			
			// The filled parameters are passed as the event data.
			this.dispatcher.Dispatch(ShowCmdMediaEvent.PurchaseConfirm,purchase);
			
			Release();
		}
	}
}
