/*
 * Data shapes for the mission screen, filled by LitJson from the mission list and mission
 * completion responses. HomeMissionModel's constructor presets the completion list, the course
 * icon list and the finish count. Those fields are therefore non-null or zero when a response
 * omits them; campaignInfo and missionInfo get no default.
 */
using System.Collections.Generic;

namespace BrateRel.vt.root
{
	public class HomeMissionModel
	{
		public MissionCategoryType missionActivedType;
		public CampaignInfo campaignInfo;
		public List<HomeMissionListInfo> missionInfo;
		public List<string> activedCourseIcons;
		public List<UIItemModel> missionComplateInfo;
		/// <summary>
		/// The completion command copies missionFinishCount and presentGetCount into the profile's
		/// missionFinishCount and mailCount.
		/// </summary>
		public int missionFinishCount;
		public int presentGetCount;

		public HomeMissionModel ()
		{
			missionComplateInfo = new List<UIItemModel> ();
			missionFinishCount = 0;
			activedCourseIcons = new List<string> ();
		}
	}


	public class CampaignInfo
	{
		public int active;
		public	int brandImageIndex;
		public int fileIndex;
		public int itemIndex;
		public string startDate;
		public string endDate;
	}

	public class HomeMissionListInfo
	{
		public int missionNo;
		public MissionStatusType missionStatus;
		public int difficulty;
		public int courseIconIndex;
		public MissionType missionType;
		public PartName partType;
		public string string1;
		public string string2;
		public string leftOriginalScreenDate;
		public int reMission;
		public int itemNo;
        public int shopCoin;
        public int bushiCoin;
    }
}
