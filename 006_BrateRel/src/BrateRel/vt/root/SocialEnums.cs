/*
 * Enums for inbox pages, invitations, serial codes, notices, presents, rankings, racer sprites,
 * user profile sources and request kinds.
 */
namespace BrateRel.vt.root
{
	public enum InboxShowType {
		none,
		presentPage,
		friendpage
	}

	/// <summary>
	/// Both response status enums start at Success = 1, so 0 matches no member.
	/// </summary>
	public enum InvitedResultResponseStatus {
		Success = 1,
		Failure,
		Over
	}

	public enum SerialResultResponseStatus {
		Success = 1,
		Failure,
		Spent
	}

	public enum NoticeCategory {
		None,
		OnlyOne,
		GeneralList
	}

	/// <summary>
	/// Here 4 is Vitality, where MissionBounsItem has Flag.
	/// </summary>
	public enum PresentCategory {
		None,
		Star,
		FreeStar,
		Gold,
		Vitality,
		Machine,
		Parts
	}

	public enum RankingProfile {
		none,
		FriendRankingInfo,
		WorldRankingInfo,
		RankingBonusInfo
	}

	public enum RankingShowType {
		RankingPage,
		RankingFriendPage,
		RankingWorldpage
	}

	public enum RacerSpriteType {
		none,
		PlayGarageMin,
		HomeResultMax
	}

	public enum UserProfile {
		none,
		fromSelfInfo,
		fromInboxApply,
		fromHomeView,
		fromHomeFind
	}

	public enum RequestType {
		none,
		resister,
		setTable,
		getTable
	}
}
