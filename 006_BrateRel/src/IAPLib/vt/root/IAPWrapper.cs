/*
 * Gives the game a callback API over IAPPlugin. Each call stores a success callback and a failure
 * callback in static fields, and the matching IAPPlugin event later picks one of them by status.
 * Only one callback pair per operation is held, so a second call before the first finishes
 * replaces the first caller's callbacks. Receipt and initialization queries pass straight through
 * to IAPPlugin.
 */
using UnityEngine;

namespace IAPLib.vt.root{
	public class IAPWrapper : MonoBehaviour {

		public delegate void InitializeIAPEventHandler(bool status);
		public static event InitializeIAPEventHandler OnIAPInitialized;

		public delegate void GetProductListEventHandler(bool status);
		public static event InitializeIAPEventHandler OnGetProductList;

		public delegate void BuyItemEventHandler(bool status);
		public static event BuyItemEventHandler OnBuyItem;

		private static System.Action<IAPInitializeStatus> initSuccess;
		private static System.Action<IAPInitializeStatus> initFailure;

		private static System.Action<GetProductListResponse> prodSuccess;
		private static System.Action<GetProductListStatus> prodFailure;		
		
		private static System.Action<BuyItemResponse> buySuccess;
		private static System.Action<BuyItemStatus> buyFailure;


		public static IAPWrapper _Instance = new IAPWrapper();
		public static IAPWrapper Instance
		{
			get
			{
				if(_Instance == null)
				{
					_Instance = FindObjectOfType(typeof(IAPWrapper)) as IAPWrapper;
				}
				return _Instance;
			}
			
		}
		
		/// <summary>
		/// Attaches the static completion handlers to IAPPlugin events, removing them first so each
		/// stays subscribed only once.
		/// </summary>
		private IAPWrapper()
		{
			IAPPlugin.OnIAPInitialized -= initializeComplete;
			IAPPlugin.OnGetProductList -= getProductListComplete;
			IAPPlugin.OnBuyItem -= purchaseComplete;

			IAPPlugin.OnIAPInitialized += initializeComplete;
			IAPPlugin.OnGetProductList += getProductListComplete;
			IAPPlugin.OnBuyItem += purchaseComplete;
		}
		
		private void Awake()
		{
			CheckInstance();
		}
		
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



		public static void InitIAPLib(System.Action<IAPInitializeStatus> _success, System.Action<IAPInitializeStatus> _failure)
		{
			initSuccess = _success;
			initFailure = _failure;

			// When the library is already initialized, the success callback runs at once and
			// IAPPlugin is not asked again.
			if(IAPPlugin.IsIAPInitialized())
			{
				initSuccess(IAPInitializeStatus.SUCCESS);

			}else{
				IAPPlugin.InitializeIAP();
			}
		}

		public static void GetProductList(System.Action<GetProductListResponse> _success, System.Action<GetProductListStatus> _failure)
		{
			prodSuccess = _success;
			prodFailure = _failure;

			// IAPPlugin answers synchronously, so one of the callbacks has run by the time this
			// returns.
			IAPPlugin.GetProductList();
		}

		public static void BuyItem(string itemId, System.Action<BuyItemResponse> _success, System.Action<BuyItemStatus> _failure)
		{
			buySuccess = _success;
			buyFailure = _failure;

			IAPPlugin.BuyItem(itemId);

		}

		// InitializeComplete
		private static void initializeComplete(IAPInitializeStatus status)
		{
			// Only SUCCESS counts as success; SUCCESS_WITH_ERRORS and CRITICAL_ERROR go to the
			// failure callback. Callbacks are invoked without a null check, so callers must supply
			// both.
			if(status == IAPInitializeStatus.SUCCESS)
			{
				initSuccess(status);
			}else{
				initFailure(status);
			}


		}

		private static void getProductListComplete(GetProductListResponse response)
		{
			if(response.status == GetProductListStatus.SUCCESS)
			{
			    prodSuccess(response);
			}else{
			    prodFailure(response.status);
			}
			
		}

		public static void purchaseComplete(BuyItemResponse response)
		{
			// Any status other than SUCCESS, such as CANCELED, DEFERRED or SAVED_RECEIPT_EXISTS,
			// reaches buyFailure with only the status.
			if(response.status == BuyItemStatus.SUCCESS)
			{
				buySuccess(response);
				
			}else{
				buyFailure(response.status);
			}

		}

		public static void SaveReceipt(string productId, string receipt)
		{
			IAPPlugin.SaveReceipt(productId, receipt);
		}
		public static SavedReceipt GetSavedReceipt()
		{
			return IAPPlugin.GetSavedReceipt();
		}
		public static void DeleteSavedReceipt()
		{
			IAPPlugin.DeleteSavedReceipt();
		}

		public static bool IsIAPInitialized()
		{
			return IAPPlugin.IsIAPInitialized();
		}



		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}
	}

	}
