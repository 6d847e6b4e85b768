/*
 * Ranking data: friend and world lists of entries, each pairing rank figures with a user and car
 * summary, plus the ranking period as strings. Entry constructors allocate their three parts, so
 * nested objects exist from the start.
 */
using System;
using System.Collections.Generic;

namespace BrateRel.vt.root
{
	public class AllRankingInfo
	{
		public List<RankingFriendInfo> friendRankingInfoList;
		public List<RankingFriendInfo> worldRankingInfoList;
		public string rankingStartTime = string.Empty;
		public string rankingEndTime = string.Empty;

		/// <summary>
		/// Clears both lists in place when present and returns the times to empty; the times must
		/// not be null, since Equals is called on them.
		/// </summary>
		public void Reset()
		{
			if (friendRankingInfoList != null)
			{
				friendRankingInfoList.Clear();
			}
			if(worldRankingInfoList != null){
				worldRankingInfoList.Clear ();
			}
			if(!rankingStartTime.Equals(string.Empty)){
				rankingStartTime = string.Empty;
			}
			if(!rankingEndTime.Equals(string.Empty)){
				rankingEndTime = string.Empty;
			}
		}
	}

	public class RankingFriendInfo
	{
		public RankingUserModel userRankInfo;
		public RankingFriendUserModel userInfo;
        public RankingFriendCarModle carInfo;

        public RankingFriendInfo()
        {
            userRankInfo = new RankingUserModel();
            userInfo = new RankingFriendUserModel();
            carInfo = new RankingFriendCarModle();
        }
	}

	public class RankingUserModel
	{
		public int orderNumber = 0;
		public int lastWeekOrderNumber;
		/// <summary>
		/// Scores for this and last week are strings that start empty, while the order numbers
		/// start at 0.
		/// </summary>
		public string score = string.Empty;
		public string lastWeekScore = string.Empty;
	}

	public class RankingFriendUserModel
	{
		public string userId = string.Empty;
		public string userName = string.Empty;
		public int userLevel;
		public int userRank;
		public string lastLoginTime = string.Empty;
	}

	public class RankingFriendCarModle
	{
		public string machineId = string.Empty;
		public string name = string.Empty;
		public int rarity;
		public int level;
		public string racerId = string.Empty;
	}
}
