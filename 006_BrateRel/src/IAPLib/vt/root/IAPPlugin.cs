/*
 * Sits between IAPManager and IAPWrapper, turning purchase and initialization events into response
 * objects and keeping at most one receipt in PlayerPrefs. A successful purchase stores its
 * receipt. While a receipt is stored, BuyItem refuses new purchases, so the game must call
 * DeleteSavedReceipt once it has handled that receipt. Product lists are answered synchronously
 * through OnGetProductList.
 */
using UnityEngine;

namespace IAPLib.vt.root{
	public class IAPPlugin : MonoBehaviour {

		public delegate void InitializeIAPEventHandler(IAPInitializeStatus status);
		public static event InitializeIAPEventHandler OnIAPInitialized;

		public delegate void GetProductListEventHandler(GetProductListResponse response);
		public static event GetProductListEventHandler OnGetProductList;

		public delegate void BuyItemEventHandler(BuyItemResponse response);
		public static event BuyItemEventHandler OnBuyItem;

		private const string SAVED_RECEIPT = "SAVED_RECEIPT";


		public static IAPPlugin _Instance = new IAPPlugin();
		public static IAPPlugin Instance
		{
			get
			{
				if(_Instance == null)
				{
					_Instance = FindObjectOfType(typeof(IAPPlugin)) as IAPPlugin;
				}
				return _Instance;
			}

		}

		/// <summary>
		/// Subscribes the static handlers to IAPManager; removing them first keeps one subscription
		/// per handler if this runs more than once.
		/// </summary>
		private IAPPlugin()
		{
			IAPManager.OnIAPInitialized -= ReceiveInitializeIAPComplete;
			IAPManager.OnBuyItem -= ReceiveBuyItemUsingRealMoney;

			IAPManager.OnIAPInitialized += ReceiveInitializeIAPComplete;
			IAPManager.OnBuyItem += ReceiveBuyItemUsingRealMoney;
		}

		private void Awake()
		{
			CheckInstance();
		}

		/// <summary>
		/// Keeps the first registered instance; a later duplicate removes only this component, not
		/// its GameObject.
		/// </summary>
		protected bool CheckInstance()
		{
			if(_Instance == null)
			{
				_Instance = this;
				return true;
			}else if(Instance == this)
			{
				return true;
			}
			Destroy(this);
			return false;
		}


		public static void InitializeIAP()
		{
			IAPManager.InitializeIAP();
		}

		public static void GetProductList()
		{
			
			GetProductListStatus status = GetProductListStatus.FAILURE;
			PurchasableItem[] productList = null;

			if(IAPManager.IsIAPInitialized())
			{
				// iap initializedされていたらproductListを返却する
				status = GetProductListStatus.SUCCESS;
				productList = IAPManager.GetProductList();
			
			}else{
				status = GetProductListStatus.FAILURE;

			}
			GetProductListResponse response = new GetProductListResponse(status, productList);

			// game側にデータを渡す
			if(OnGetProductList != null)
			{
			    // Raised before GetProductList returns, so listeners get the response within the
			    // same call.
			    OnGetProductList(response);
			}
		}

		public static void BuyItem(string itemID)
		{
			// A stored receipt blocks the purchase, which is reported as SAVED_RECEIPT_EXISTS
			// without contacting the store.
			if(SavedReceiptExists() == false)
			{
				IAPManager.BuyItem(itemID);

			}else{
				// レシートが保存されています
				BuyItemResponse response = new BuyItemResponse(BuyItemStatus.SAVED_RECEIPT_EXISTS, null);
				if(OnBuyItem != null)
				{
				    OnBuyItem(response);
				}
			}

		}

		// レシートを保存する
		public static void SaveReceipt(string productId, string receipt)
		{
			// productId-receipt
			string saveReceipt = productId+","+receipt;

			// Overwrites any earlier receipt, because only one key is used.
			PlayerPrefs.SetString(SAVED_RECEIPT, saveReceipt);
		}

		public static SavedReceipt GetSavedReceipt()
		{
			bool existsSavedReceipt = SavedReceiptExists();
			
			if(existsSavedReceipt == true)
			{
				char[] separator = {','};
				// Splitting into at most two parts keeps commas inside the receipt: "p,a,b" gives
				// "p" and "a,b".
				string[] splitString = PlayerPrefs.GetString(SAVED_RECEIPT).Split(separator, 2);

				SavedReceipt savedReceipt = new SavedReceipt(splitString[0], splitString[1]);

				return savedReceipt;
			}
			
			return null;

		}
		public static bool SavedReceiptExists()
		{
			if(PlayerPrefs.HasKey(SAVED_RECEIPT))
			{
				return true;
			}else{
				return false;
			}
		}
		public static void DeleteSavedReceipt()
		{
			PlayerPrefs.DeleteKey(SAVED_RECEIPT);
		}





		private static void ReceiveInitializeIAPComplete(IAPInitializeStatus status)
		{
			// IAPInitializeの結果が成功なのか失敗なのかは知りません
			// もし失敗していても game側の失敗時の処理を実行するだけ

			if(OnIAPInitialized != null){
			    OnIAPInitialized(status);
			}

		}
		/// <summary>
		/// The item is non-null only for a successful purchase, so only successes save a receipt,
		/// and that receipt then blocks BuyItem.
		/// </summary>
		private static void ReceiveBuyItemUsingRealMoney(BuyItemStatus status, PurchasableItem item)
		{

			// レシートが存在する場合
			if(item != null)
			{
				// レシートを保存する
				SaveReceipt(item.Id, item.receipt);

			}

			// game側に返却データ
			BuyItemResponse response = new BuyItemResponse(status, item);

			if(OnBuyItem != null)
			{
			    OnBuyItem(response);
			}
		}

		public static bool IsIAPInitialized()
		{
			return IAPManager.IsIAPInitialized();
		}

}

}
