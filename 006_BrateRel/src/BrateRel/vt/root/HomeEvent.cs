namespace BrateRel.vt.root
{
	/// <summary>
	/// Keys the home screens and their sub-screens dispatch: leaving a sub-screen for home, and a
	/// course's start from the map area.
	/// </summary>
	public enum HomeEvent {
		HomeBack,
		PlayStart
	}

	/// <summary>
	/// Keys HomeService dispatches when the home model is ready (entering home) or refreshed (back
	/// from gacha, garage or shop); each home mediator listens to its own.
	/// </summary>
	public enum HomeInitEvent {
		HomeInitData,
		HomeMapAreaData,
		HomeOptionData,
		HomeCampaignData,
		HomeBackDataFromGacha,
		HomeBackDataFromGarage,
		HomeBackDataFromShop
	}

	/// <summary>
	/// Keys home mediators dispatch to the context's commands.
	/// </summary>
	public enum HomeMediaCmdEvent {
		GetGacha,
		GetPresentInfo,
		GetFriendInfo,
		GetUserFriend,
		GetFriendApply,
		UserInfoView,
		GetRanking,
		SetReview
	}

	/// <summary>
	/// Keys of the option view's own events.
	/// </summary>
	public enum HomeViewEvent {
		Ui_SoundOnOff
	}

	/// <summary>
	/// Keys of the inbox: the commands' replies, the view's paging and receive requests and the
	/// mediator's requests to the commands.
	/// </summary>
	public enum HomeInboxEvent {
		GetPresentInbox,
		GetFriendInbox,
		PresentPagingViewSend,
		PresentPagingMediaSend,
		PresentUpdateViewSend,
		PresentUpdateMediaSend,
		PresentUpdate
	}
}
