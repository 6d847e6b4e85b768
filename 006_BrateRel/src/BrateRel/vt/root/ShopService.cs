/*
 * Applies a server shop response to shared state. ShopUpdateJson parses the JSON into a
 * ShopUpdateModel, then copies the latest star record and the player's stars, gold and vitality
 * into HomeManageSingleton. BuyResultCommand calls it after a successful purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.injector.api;
using LitJson;

namespace BrateRel.vt.root

{
	/// <summary>
	/// ショップサービス
	/// </summary>
	public class ShopService : IShopService
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		public ShopService(){}
		
		/// <summary>
		/// ContextView
		/// </summary>
		/// <value>パラメータは自動取得される</value>
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView {get; set;}

		/// <summary>
		/// イベント配布
		/// </summary>
		/// <value>パラメータは自動取得される</value>
		[Inject]
		public IEventDispatcher dispatcher {get; set;}
		
		/// <summary>
		/// ショップ情報の更新
		/// </summary>
		/// <param name="shopJson">ショップ情報</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		public void ShopUpdateJson(string shopJson)
		{
			ShopUpdateModel data = JsonMapper.ToObject<ShopUpdateModel>(shopJson);
			// Each part is applied only when it is non-null, so a response with only one part
			// leaves the other part untouched.
			if(data.starLatestRecord != null)
				HomeManageSingleton.Instance ().homeManageModel.starLatestRecord = data.starLatestRecord;
			
			// The balances go to profileInfo and also to the hold fields of shopConfirmParam, so
			// shopConfirmParam shows the new values without waiting for ShopConfirmViewInit to
			// copy them from profileInfo.
			if(data.profileCurrency != null) {
				HomeManageSingleton.Instance ().homeManageModel.profileInfo.userStar = data.profileCurrency.userStar;	
				HomeManageSingleton.Instance ().homeManageModel.profileInfo.userGold = data.profileCurrency.userGold;
				HomeManageSingleton.Instance ().homeManageModel.profileInfo.vitality = data.profileCurrency.vitality;
				
				HomeManageSingleton.Instance().shopConfirmParam.holdGemNumber = data.profileCurrency.userStar;
				HomeManageSingleton.Instance().shopConfirmParam.holdGoldNumber = data.profileCurrency.userGold;
				HomeManageSingleton.Instance().shopConfirmParam.holdVitalityNumber = data.profileCurrency.vitality;
				
			}			
		}
	}
}
