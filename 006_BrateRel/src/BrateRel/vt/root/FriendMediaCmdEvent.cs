namespace BrateRel.vt.root
{
	/// <summary>
	/// Friend keys: mediator to command, command (service) to mediator, view to mediator.
	/// </summary>
	public enum FriendMediaCmdEvent {
		FriendUpdateMediaSend
	}

	public enum FriendServiceMediaEvent {
		HomeFindFriendList,
		HomeViewGiveVitality,
		HomeViewDelFriend,
		HomeAppltResult,
		HomeUserNameChange
	}

	public enum FriendViewMediaEvent {
		FriendUpdateViewSend
	}
}
