/*
 * Holds one page of missions, with page index and count, as MissionInfo entries; the constructor
 * allocates the list and Reset empties it in place.
 */
using System.Collections.Generic;

namespace BrateRel.vt.root
{
	public class MissionInfoObject
	{
		public int pageIndex;
		public int pageNum;
		public List<MissionInfo> missionInfoList;

		public MissionInfoObject ()
		{			
			missionInfoList = new List<MissionInfo> ();
		}

		public void Reset(){
			if (missionInfoList != null) {
				missionInfoList.Clear ();
			}
		}
	}

	public class MissionInfo
		{
		public string missionId = string.Empty;
		public int missionActivedType;
		public int missionStatus;
		public int missionType;
		public string missionMessageInfo = string.Empty;
		public int missionBonusItem;
		/// <summary>
		/// Unlike the other strings here, itemId has no initializer and starts null.
		/// </summary>
		public string itemId;
		public string itemName = string.Empty;
		public int itemNum;
		public int difficulty;
		public int remainingTime;
		public int reachCurrenValue;
		public int reachMaxValue;
	}
}
