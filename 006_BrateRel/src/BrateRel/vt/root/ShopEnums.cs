/*
 * Shop enums: panel open and close states, event keys, payment means, product slots and the next
 * move type.
 */
namespace BrateRel.vt.root
{
	/// <summary>
	/// Opens are even and closes are odd, from ShopOpen at 0 to ErrorClose at 19.
	/// </summary>
	public enum ShopActive {
		ShopOpen,
		GemShopClose,
		MedalShopOpen,
		MedalShopClose,
		VitalityShopOpen,
		VitalityShopClose,
		SetShopOpen,
		SetShopClose,
		FundsPackOpen,
		FundsPackClose,
		AgeVerificationOpen,
		AgeVerificationClose,
		PurchaseConfirmOpen,
		PurchaseConfirmClose,
		GemLackOpen,
		GemLackClose,
		BuyResultOpen,
		BuyResultClose,
		ErrorOpen,
		ErrorClose
	}

	/// <summary>
	/// LoadHomeShop takes 0, so PurchaseConfirm is 1 here but 0 in the next two enums.
	/// </summary>
	public enum ShowCmdMediaEvent {
		LoadHomeShop,
		PurchaseConfirm,
		BuyResultView,
		BuyErrorView
	}

	public enum ShowMediaCmdEvent {
		PurchaseConfirm,
		BuyResultView,
		BuyErrorView
	}

	public enum ShowViewMediaEvent {
		PurchaseConfirm,
		BuyResultView,
		BuyErrorView
	}

	public enum PayMeans {
		None,
		Gold,
		Gem
	}

	public enum ProductItem {
		None,
		Item1,
		Item2,
		Item3,
		Item4,
		Item5
	}

	/// <summary>
	/// This enum starts at 1, so 0 has no name.
	/// </summary>
	public enum NextMoveType {
		Gacha = 1,
		Shop,
		Other,
		Friend
	}
}
