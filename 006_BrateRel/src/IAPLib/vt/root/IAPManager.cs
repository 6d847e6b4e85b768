/*
 * Turns UnibillManager's separate purchase events into one OnBuyItem event that carries a status,
 * and forwards initialization results through OnIAPInitialized. The private constructor, run for
 * the static instance, attaches the static handlers. Removing each handler before adding it keeps
 * exactly one subscription even if the constructor runs again. Purchase, initialization and
 * product queries are static pass-throughs to UnibillManager, and IAPPlugin listens to both
 * events.
 */
using UnityEngine;

namespace IAPLib.vt.root{
	public class IAPManager : MonoBehaviour {

		public delegate void BuyItemEventHandler(BuyItemStatus status, PurchasableItem item);
		public static event BuyItemEventHandler OnBuyItem;		

		public delegate void InitializeIAPEventHandler(IAPInitializeStatus status);
		public static event InitializeIAPEventHandler OnIAPInitialized;



		public static IAPManager _Instance = new IAPManager();
		public static IAPManager Instance
		{
			get
			{
				return _Instance;
			}

		}

		private IAPManager()
		{
			UnibillManager.OnBuyItemSuccess -= BuyItemSuccess;
			UnibillManager.OnBuyItemCancelled -= BuyItemCancelled;
			UnibillManager.OnBuyItemFailed -= BuyItemFailed;
			UnibillManager.OnBuyItemDeferred -= BuyItemDeferred;
			UnibillManager.OnIAPInitialized -= IAPInitialized;

			UnibillManager.OnBuyItemSuccess += BuyItemSuccess;
			UnibillManager.OnBuyItemCancelled += BuyItemCancelled;
			UnibillManager.OnBuyItemFailed += BuyItemFailed;
			UnibillManager.OnBuyItemDeferred += BuyItemDeferred;
			UnibillManager.OnIAPInitialized += IAPInitialized;
		}


		private void Awake()
		{
			_SetInstance();
			DontDestroyOnLoad(this);
		}

		// Use this for initialization
		void Start () {
		
		}
		
		// for singleton
		private void _SetInstance()
		{
			// If another instance is already registered, this GameObject is destroyed instead of
			// replacing it.
			if( _Instance != null)
			{
				Destroy(this.gameObject);
				return;
			}
			_Instance = this;
		}
		private void _RemoveInstance()
		{
			// singletonではあるが、 一旦解放
			_Instance = null;
		}


		/// <summary>
		/// Detaching the static handlers here stops UnibillManager events from reaching OnBuyItem
		/// and OnIAPInitialized for every listener, not just this component.
		/// </summary>
		void OnDestroy()
		{
			// singleton
			UnibillManager.OnBuyItemSuccess -= BuyItemSuccess;
			UnibillManager.OnBuyItemCancelled -= BuyItemCancelled;
			UnibillManager.OnBuyItemFailed -= BuyItemFailed;
			UnibillManager.OnBuyItemDeferred -= BuyItemDeferred;
			
			
			UnibillManager.OnIAPInitialized -= IAPInitialized;
			_RemoveInstance();
		}


		// AndroidからUnibillの機能を利用するためのI/F クラスを介して呼ばれる。
		public static void BuyItem(string itemCode)
		{
			// A null code is reported as FAILURE with no item, synchronously, before any library
			// call.
			if(itemCode == null)
			{
			    BuyItemFailed(null);
				return;
			}

			// False means no product with this ID was found or the list was unavailable, so the
			// failure is raised at once. True only means the purchase started, and the result
			// arrives later through the handlers below.
			if(UnibillManager.BuyItem(itemCode) == false)
			{
			    BuyItemFailed(itemCode);
			}
		}

		public static void InitializeIAP()
		{
			UnibillManager.Initialize();
		}

		public static PurchasableItem[] GetProductList()
		{
			return UnibillManager.GetProductList();
		}

		public static bool IsIAPInitialized()
		{
			return UnibillManager.IsIAPInitialized();
		}

		// 購入 処理結果
		/// <summary>
		/// Buys the item success.
		/// 購入処理に成功した場合に呼びされる。
		/// </summary>
		/// <param name="productId">Product identifier.</param>
		private static void BuyItemSuccess(string productId, PurchasableItem item)
		{
			// Only success carries the item; cancelled, failed and deferred results send null,
			// which IAPPlugin uses to decide whether to save a receipt.
			if(OnBuyItem != null)
			{
				OnBuyItem(BuyItemStatus.SUCCESS, item);
			}
		}
		private static void BuyItemCancelled(string productId)
		{
			if(OnBuyItem != null)
			{
				OnBuyItem(BuyItemStatus.CANCELED, null);
			}
		}
		private static void BuyItemFailed(string productId)
		{
			if(OnBuyItem != null)
			{
				OnBuyItem(BuyItemStatus.FAILURE, null);
			}
		}
		private static void BuyItemDeferred(string productId)
		{
			if(OnBuyItem != null)
			{
				OnBuyItem(BuyItemStatus.DEFERRED, null);
			}
		}

		private static void IAPInitialized(IAPInitializeStatus status)
		{
			if(OnIAPInitialized != null)
			{
				OnIAPInitialized(status);
			}
		}
	}
}
