/*
 * Trade request shapes: the items to update and the profile figures sent with them.
 */
using System.Collections.Generic;

namespace BrateRel.vt.root
{
	public class TradeUpdateItem
	{
		public int itemId;
		public int price;
		public string uniqueId = string.Empty;
		public string itemName = string.Empty;

		/// <summary>
		/// All arguments are optional, so new TradeUpdateItem() gives empty strings and zeros; the
		/// constructor overwrites the field initializers.
		/// </summary>
		public TradeUpdateItem(string uniqueId = "", int itemId = 0, string itemName = "", int price = 0)
		{
			this.uniqueId = uniqueId;
			this.itemId = itemId;
			this.itemName = itemName;
			this.price = price;
		}
	}

	public class TradeUpdateParams
	{
		public int vitality;//体力
		public int userGold;//金币
		public int userStar;//星星
		public int userId = 101;
		public List<TradeUpdateItem> updateItemList = new List<TradeUpdateItem>();
	}
}
