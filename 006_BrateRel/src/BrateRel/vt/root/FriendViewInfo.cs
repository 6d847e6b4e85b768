/*
 * Holds the friend, search-result and apply lists for a friends view, plus a separate search
 * container. All lists start allocated, and Reset empties them in place.
 */
using System.Collections.Generic;


namespace BrateRel.vt.root
{
	public class FriendViewInfo
	{
		public int missionFinishCount;
		public string nowServerTime = string.Empty;
		public List<FriendShowModel> friendList = new List<FriendShowModel>();
		public List<FriendShowModel> friendFindList = new List<FriendShowModel> ();
		public List<FriendShowModel> friendApplyList = new List<FriendShowModel> ();

		/// <summary>
		/// missionFinishCount and nowServerTime are left as they are.
		/// </summary>
		public void Reset(){
			if (friendList != null) {
				friendList.Clear ();
			}
			if (friendFindList != null) {
				friendFindList.Clear ();
			}
			if (friendApplyList != null) {
				friendApplyList.Clear ();
			}
		}
	}

	public class FriendFindInfo{
		public List<FriendShowModel> friendFindInfo = new List<FriendShowModel>();

		public void Reset(){
			if (friendFindInfo != null) {
				friendFindInfo.Clear ();
			}
		}
	}
}
