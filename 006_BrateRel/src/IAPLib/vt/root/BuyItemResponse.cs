/*
 * Pairs a purchase status with the item involved; the shown callers pass an item only on success.
 */
using UnityEngine;

namespace IAPLib.vt.root{
	public class BuyItemResponse {

		public BuyItemStatus status
		{
			get;
			set;
		}
		
		public PurchasableItem data
		{
			get;
			set;
		}

		public BuyItemResponse(BuyItemStatus _status, PurchasableItem _data)
		{
			status = _status;
			data = _data;

		}
	}
}
