/*
 * Pairs a product list status with its items; IAPPlugin passes a null array on failure.
 */
using UnityEngine;

namespace IAPLib.vt.root{
	public class GetProductListResponse {

		public GetProductListStatus status
		{
			get;
			set;
		}
		
		public PurchasableItem[] data
		{
			get;
			set;
		}	
		
		public GetProductListResponse(GetProductListStatus _status, PurchasableItem[] _data)
		{
			status = _status;
			data = _data;
			
		}
	}
}
