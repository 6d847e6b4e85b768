/*
 * Event keys for the home screen, in five enums: scene loads, ranking, mission views and two sets
 * of media events. Each enum numbers its members from 0.
 */
namespace BrateRel.vt.root
{
	public enum HomeSceneEvent {
		None,
		BackHomeScene,
		BackGarageScene,
		LoadComposeScene,
		LoadCampaignScene,
		LoadGarageScene,
		LoadGachaScene,
		LoadShopScene,
		LoadPlayScene,
        LoadNoneToGacha,
        LoadGarageToGacha,
        LoadTutorialScene,
        LoadNone
	}

	public enum HomeRankingEvent {
		none,
		HomeRanking
	}

	public enum HomeMissionEvent {
		HomeMissionView,
		HomeMissionChangeView,
		HomeMissionResultView,
		HomeMissionUpdateView
	}

	public enum HomeViewMediaEvent {
		GetGacha,
		LoadGarage,
		GetRanking,
        GetPresentInfo,
        GetFriendInfo,
        UserInfoView,
        GetUserFriend,
        GetFriendApply,
        SetReview
	}

	public enum HomeServiceMediaEvent{
		/// <summary>
		/// This GetFriendInfo is 0, while HomeViewMediaEvent.GetFriendInfo is 3. They are different
		/// types, so their boxed values never compare equal.
		/// </summary>
		GetFriendInfo,
		GachaResult,
        GetInboxResult,
        CampaignResult,
        UserInfoView,
        GetFriendResult,
    }
}
