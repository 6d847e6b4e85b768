/*
 * Adapts the Unibiller billing library to this library's own static events. The private
 * constructor, run once for the static instance, subscribes to Unibiller's ready and purchase
 * callbacks, and each callback re-raises a simpler event that IAPManager listens to. Purchases are
 * found by product ID in Unibiller's item list and started there. Their outcome arrives later
 * through onPurchased, onCancelled, onFailed or onDeferred.
 */
using UnityEngine;


namespace IAPLib.vt.root{
	public class UnibillManager{

		public delegate void GetProductListEventHandler(PurchasableItem[] productList);
		public static event GetProductListEventHandler OnProductListReceived;


		public delegate void IAPInitializedEventHandler(IAPInitializeStatus status);
		public static event IAPInitializedEventHandler OnIAPInitialized;




		public delegate void BuyItemSuccessEventHandler(string productId, PurchasableItem item);
		public static event BuyItemSuccessEventHandler OnBuyItemSuccess;

		public delegate void BuyItemCancelledEventHandler(string productId);
		public static event BuyItemCancelledEventHandler OnBuyItemCancelled;


		public delegate void BuyItemFailedEventHandler(string productId);
		public static event BuyItemFailedEventHandler OnBuyItemFailed;


		public delegate void BuyItemDeferredEventHandler (string productId);
		public static event BuyItemDeferredEventHandler OnBuyItemDeferred;




		static UnibillManager _Instance = new UnibillManager();
		static bool isInitialized = false;
		
		public static UnibillManager Instance
		{
			get{
				return _Instance;
			}
			
		}

		// billserviceの初期化
		private UnibillManager(){
			
			// Without the inventory resource no Unibiller handlers are attached, so initialization
			// and purchase results never reach the events below.
			if(Resources.Load("unibillInventory.json") == null)
			{
			    Debug.Log("You must define your purchasable inventory within the inventory editor!");
				return;
			}

			// イベント登録
			Unibiller.onBillerReady += onBillerReady;
			Unibiller.onTransactionsRestored += onTransactionsRestored;
			Unibiller.onPurchaseCancelled += onCancelled;
			Unibiller.onPurchaseFailed += onFailed;
			Unibiller.onPurchaseComplete += onPurchased;
			Unibiller.onPurchaseDeferred += onDeferred;


		}
		

		// 初期化
		public static void Initialize()
		{

			// Uses the same resource check as the constructor; when the resource is missing,
			// Initialize returns silently and no OnIAPInitialized event follows.
			if(Resources.Load("unibillInventory.json") == null)
			{
				return;
			}
			Unibiller.Initialise();
			

		}
		
		// purchase 実行
		public static bool BuyItem(string productId)
		{
			// 全部のitemを取得して、該当するかチェック
			PurchasableItem[] purchaseableItemList = Unibiller.AllPurchasableItems;
			if(purchaseableItemList == null)
			{
				return false;
			}
			
			// Scans from the end, so if two entries share an ID the last one is bought. Returning
			// true means only that the purchase was started.
			for(int i=(purchaseableItemList.Length - 1);  i >= 0; i--)
			{
				if(purchaseableItemList[i].Id.Equals(productId))
				{
					Unibiller.initiatePurchase(purchaseableItemList[i]);
					return true;
				}
			}
			return false;
			
		}

		public static PurchasableItem[] GetProductList()
		{
			return Unibiller.AllPurchasableItems;

		}

		public static bool IsIAPInitialized()
		{
			// Reads Unibiller's own flag, so the result reflects the library even when
			// onBillerReady had no subscriber.
			return Unibiller.Initialised;
			
		}


		private static void onBillerReady(UnibillState state)
		{
			// With no subscriber the state is dropped and isInitialized is left unchanged.
			// SUCCESS_WITH_ERRORS still counts as initialized, and states other than the three
			// listed are ignored.
			if(OnIAPInitialized != null)
			{
				switch (state)
				{
				case UnibillState.SUCCESS:
					OnIAPInitialized(IAPInitializeStatus.SUCCESS);
					isInitialized = true;
					break;
				case UnibillState.SUCCESS_WITH_ERRORS:
					OnIAPInitialized(IAPInitializeStatus.SUCCESS_WITH_ERRORS);
					isInitialized = true;

					break;
				case UnibillState.CRITICAL_ERROR:
					OnIAPInitialized(IAPInitializeStatus.CRITICAL_ERROR);
					isInitialized = false;
					break;
				default :
					
					break;
				}
			}

		}
		
		private static void onTransactionsRestored (bool success)
		{
			// とりあえずほぼロジック無し
		}
		private static void onPurchased(PurchasableItem item)
		{

			// とりあえずほぼロジック無し
			if(OnBuyItemSuccess != null)
			{
				// Success passes the whole item, whose receipt IAPPlugin later saves; the other
				// outcomes pass only the ID.
				OnBuyItemSuccess(item.Id, item);
			}



		}


		// キャンセル
		private static void onCancelled(PurchasableItem item)
		{
			if(OnBuyItemCancelled != null)
			{
				OnBuyItemCancelled(item.Id);
			}


		}

		// 購入処理 失敗
		private static void onFailed(PurchasableItem item)
		{
			if(OnBuyItemFailed != null)
			{
				OnBuyItemFailed(item.Id);
			}
		}

		// 承認待ち
		private static void onDeferred(PurchasableItem item)
		{
			if(OnBuyItemDeferred != null)
			{
				OnBuyItemDeferred(item.Id);
			}
		}

	}

}
