using System.Collections.Generic;

namespace BrateRel.vt.root
{
	/// <summary>
	/// 追加課金成功時の返却
	/// </summary>
	public class BuyResultModel
	{	
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		public BuyResultModel(){}
	
		/// <summary>
		/// アイテムの種類
		/// </summary>
		/// <value>パラメータを指定する</value>
		public int goodsType{get;set;}
		
		/// <summary>
		/// アイテムの個数
		/// </summary>
		/// <value>パラメータを指定する</value>
		public int goodsNumber{get;set;}
		
		/// <summary>
		/// 表示メッセージ
		/// </summary>
		/// <value>パラメータを指定する</value>
		public string resultMsg{get;set;}
		
		/// <summary>
		/// スター
		/// </summary>
		/// <value>パラメータを指定する</value>
		public int holdGemNumber{get;set;}
		
		/// <summary>
		/// コイン
		/// </summary>
		/// <value>パラメータを指定する</value>
		public int holdGoldNumber{get;set;}
		
	}
	
	/// <summary>
	/// ショップモデル
	/// </summary>
	public class ShopModel
	{	
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		public ShopModel(){}
	
		/// <summary>
		/// Star購入情報
		/// </summary>
		/// <value>パラメータを指定する</value>
		public List<PayGoldInfo> starInfoList {get;set;}

		/// <summary>
		/// Medal購入情報
		/// </summary>
		/// <value>パラメータを指定する</value>
		public List<PayGemInfo> medalInfoList {get;set;}
		
		/// <summary>
		/// 体力回復購入情報
		/// </summary>
		/// <value>パラメータを指定する</value>
		public List<PayGemInfo> vitalityInfoList {get;set;}	
		
		/// <summary>
		/// Reset
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		public void Reset()
		{
			// All three lists must be non-null. Clear empties them but keeps the same list
			// instances.
			starInfoList.Clear();
			medalInfoList.Clear();
			vitalityInfoList.Clear();
		}		
	}
	
	/// <summary>
	/// 課金参数
	/// </summary>
	public class ShopConfirmParams
	{	
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		public ShopConfirmParams(){}
	
		/// <summary>
		/// 商品ID
		/// </summary>
		/// <value>パラメータを指定する</value>
		public string ProductId{get;set;}
		
		/// <summary>
		/// UNIBILL用商品ID
		/// </summary>
		/// <value>パラメータを指定する</value>
		public string UnibillId{get;set;}
		
		/// <summary>
		/// 商品個数
		/// </summary>
		/// <value>パラメータを指定する</value>
		public int ProductNumber{get;set;}
		
		/// <summary>
		/// 商品種別
		/// </summary>
		/// <value>パラメータを指定する</value>
		public int ProductType{get;set;}
		
		/// <summary>
		/// 商品単価
		/// </summary>
		/// <value>パラメータを指定する</value>
		public int ProductPrice{get;set;}
		
		/// <summary>
		/// 商品金額
		/// </summary>
		/// <value>パラメータを指定する</value>
		public int NeedGemNumber{get;set;}
		
		/// <summary>
		/// スター
		/// </summary>
		/// <value>パラメータを指定する</value>
		public int holdGemNumber{get;set;}
		
		/// <summary>
		/// コイン
		/// </summary>
		/// <value>パラメータを指定する</value>
		public int holdGoldNumber{get;set;}
		
		/// <summary>
		/// 体力
		/// </summary>
		/// <value>パラメータを指定する</value>
		public int holdVitalityNumber{get;set;}
		
		/// <summary>
		/// 初回ショップ種別
		/// </summary>
		/// <value>パラメータを指定する</value>
		public int firstShopChangeType{get;set;}
	}
	
	/// <summary>
	/// Star購入情報
	/// </summary>
	public class PayGoldInfo
	{	
		/// <summary>
		/// 商品ID
		/// </summary>
		public string productId = "";
		
		/// <summary>
		/// UNIBILL用商品ID
		/// </summary>
		public string unibillId = "";
		
		/// <summary>
		/// 個数
		/// </summary>
		public int number;
		
		/// <summary>
		/// 金額
		/// </summary>
		public int price;
		
	}	
	
	/// <summary>
	/// Medal購入情報
	/// </summary>
	public class PayGemInfo
	{	
		/// <summary>
		/// 商品ID
		/// </summary>
		public string productId = "";
		
		/// <summary>
		/// 個数
		/// </summary>
		public int number;
		
		/// <summary>
		/// 金額
		/// </summary>
		public int price;
	}		
	
	/// <summary>
	/// 商品購入情報
	/// </summary>
	public class ShopUpdateModel
	{	
		/// <summary>
		/// ステータス情報
		/// </summary>
		public ProfileCurrency profileCurrency;
		
		/// <summary>
		/// Star購入記録
		/// </summary>
		public StarLatestRecord starLatestRecord;
		
		/// <summary>
		/// ShopUpdateModel
		/// </summary>
		public ShopUpdateModel()
		{
			// Both members start non-null, so a key missing from the JSON leaves them with zero or
			// empty values. They become null only if the JSON gives null.
			profileCurrency = new ProfileCurrency();
			starLatestRecord = new StarLatestRecord();
		}
	}
	
	/// <summary>
	/// ステータス情報
	/// </summary>
	public class ProfileCurrency
	{	
		/// <summary>
		/// Star
		/// </summary>
		public int userStar;
		
		/// <summary>
		/// Coin
		/// </summary>
		public int userGold;
		
		/// <summary>
		/// 体力
		/// </summary>
		public int vitality;
	}
	
	/// <summary>
	/// Star購入記録
	/// </summary>
	public class StarLatestRecord
	{	
		/// <summary>
		/// 購入Star
		/// </summary>
		public int buyStar;
		
		/// <summary>
		/// 無償Star
		/// </summary>
		public int freeStar;
		
		/// <summary>
		/// 商品名
		/// </summary>
		public string itemName = "";
	}
}
