/*
 * Request and response shapes for friend updates: FriendUpdateParam describes what to send and
 * FriendUpdateModel holds what comes back, each with a Reset for reuse.
 */
using System.Collections.Generic;


namespace BrateRel.vt.root
{
	//好友申请的结果
	public class FriendApplyModel
	{
		public int missionFinishCount;
		public int applyResult;
	}

	public class FriendUpdateParam
	{
		public HomeFriendType fromScene;
		public string userId = string.Empty;
		public string admitFlag = string.Empty;
		public int targetPageId = 1;
		public string findKey = string.Empty;
		public UserProfile userType;
		public string userName = string.Empty;

		/// <summary>
		/// Only puts fromScene back to none; userId, names, findKey and targetPageId keep their
		/// values.
		/// </summary>
		public void Reset(){
			this.fromScene = HomeFriendType.none;
		}
	}

	public class FriendUpdateModel
	{
		public int admitStatus;//申请结果
		public string nowServerTime = string.Empty;

		public int totalCount;
		public int pageId;
		public List<FriendShowModel> friendApplyList;
		public List<FriendShowModel> homeFriendList;

		/// <summary>
		/// Empties both lists in place but keeps the list objects, and leaves admitStatus, counts
		/// and the server time unchanged.
		/// </summary>
		public void Reset(){
			if (friendApplyList != null) {
				friendApplyList.Clear ();
			}

			if (homeFriendList != null) {
				homeFriendList.Clear ();
			}
		}
	}
}
