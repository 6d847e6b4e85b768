/*
 * Maps readable field names to the string identifiers of server operations, grouped by feature:
 * initial and user data, campaigns and presents, paged lists, run start, garage and shop, friends,
 * machine and parts composition, gacha, asset bundles, ranking and review. Field names often
 * differ from their values: GarageChange holds "setDecks", PartsCompose holds "strength" and
 * BuyGacha holds "gatcha". When tracing an identifier back to its constant, search by value.
 */
namespace BrateRel.vt.root
{
	public class DataBaseTable
	{
		public const string getInitialData = "getInitialData";
		public const string getUserData = "getUserData";
		public const string getMasterData = "getMasterData";
		public const string setUserData = "setUserData";
		public const string setAggregateScore = "setAggregateScore";
		public const string setGarageSale = "sales";

		public const string CampaignSendSerialCode = "checkCampaign";
		public const string InvitationSendSerialCode = "checkInvite";
		//プレゼント受取り
		public const string PresentsReceive = "presentsReceive";

		public const string getPageApplyList = "getPageApplyList";
		public const string getPagePresentList = "getPagePresentList";

		//プレイラン
		public const string setRunStart = "runStart";

		//ガレージ処理
		public const string Garage_GetDecks = "getDecks";
		public const string GarageSelect_GetList = "getGarageData";
		public const string GarageChange = "setDecks";
		public const string GarageMissionPageing = "getPageMissionList";
		public const string GarageMissionUpdate = "missionComplete";
		public const string ShopUpdateCurrency = "buyShopItem";

		// FriendList
		public const string getPageFriendList = "getPageFriendList";
		public const string getApplyList = "getApplyList";
		public const string searchFriends = "searchFriends";

		public const string releaseFriend = "releaseFriend";
		/// <summary>
		/// sendFlag and sendFlags are separate identifiers that differ only in the final s, so they
		/// must stay distinct and not be merged.
		/// </summary>
		public const string sendFlag = "sendFlag";
		public const string sendFlags = "sendFlags";
		public const string applyFriend = "applyFriend";
		public const string changeNickname = "changeNickname";
		public const string setNickname = "setNickname";
		public const string playOverToHome = "playOverToHome";
		public const string resultBulkDenial = "resultBulkDenial";
		public const string resultFriendApply = "resultFriendApply";

		public const string MachineLimit = "limitBreak";
		public const string PartsCompose = "strength";
		public const string MachineCompose = "machineStrength";
		public const string BuyGacha = "gatcha";

		public const string getAssetBundle = "getAssetBundle";
		public const string getRanking = "getRanking";

		public const string setReview = "review";
	}
}
