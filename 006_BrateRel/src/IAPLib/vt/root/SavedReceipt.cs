/*
 * Holds a product ID and its receipt as read back from PlayerPrefs by IAPPlugin.
 */
namespace IAPLib.vt.root{

	public class SavedReceipt
	{

		public string productId{ get; set; }
		public string receipt{ get; set; }

		public SavedReceipt(string _productId, string _receipt)
		{
			productId = _productId;
			receipt = _receipt;
		}

	}

}
