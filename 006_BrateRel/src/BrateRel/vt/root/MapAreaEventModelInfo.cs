/*
 * Trade and map area data shapes: profile figures, trade items, the map area update reply and its
 * request parameters.
 */
using System.Collections.Generic;



namespace BrateRel.vt.root
{
	public class TradeInitProfileInfo
	{
		public int vitality;//体力
		public double expRate;
		public int userGold;//金币
		public int userStar;//星星
	}

	public class TradeInitItem
	{
		/// <summary>
		/// itemId is a string that starts as "0" rather than empty.
		/// </summary>
		public string itemId = "0";
		public string name = string.Empty;
		public string description = string.Empty;
		public int price;
	}


	public class MapAreaUpdateModel : IMapAreaUpdateModel
	{
		public int userId{ get; set; }
		public TradeUpdateProfileInfo profileInfo { get; set; }
		public List<TradeUpdateItem> itemList { get; set; }
		public bool isEnough{ get; set;}
	}

	public class MapAreaUpdataParams
	{
		public int vitality { get;set; }
		public string equipFlag { get; set;}
		public string courseId { get; set;}
		public string eventId { get; set;}
		/// <summary>
		/// Not allocated here; Reset clears it only once something has assigned it.
		/// </summary>
		public Dictionary<string, bool> gainItemInfoDic;

		public void Reset(){
			if (gainItemInfoDic != null) {
				gainItemInfoDic.Clear ();
			}
		}
	}

	/// <summary>
	/// Same figures as TradeInitProfileInfo without expRate; MapAreaUpdateModel.profileInfo uses
	/// this type.
	/// </summary>
	public class TradeUpdateProfileInfo
	{
		public int vitality;//体力
		public int userGold;//金币
		public int userStar;//星星
	}
}
