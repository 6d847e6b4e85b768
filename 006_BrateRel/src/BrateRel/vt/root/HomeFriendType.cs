namespace BrateRel.vt.root
{
	/// <summary>
	/// What a friend request asks the server for (the friend commands pick the endpoint by it), also
	/// used as the key of the replies and of the refuse-all request.
	/// </summary>
	public enum HomeFriendType {
		none,
		FriendList,
		FriendApply,
		FriendFind,
		FriendDelete,
		FriendNameChange,
		GiveOneFriendVitality,
		GiveMoreFriendVitality,
		FriendUpdate,
		FriendAllRefuseUpdate,
		FriendUpdateAllRefuseMediaSend,
		FriendUpdateAllRefuseViewSend
	}
}
