
/*
 * Holds the player's profile figures and flags, shared through HomeManageSingleton, plus a login
 * status holder.
 */
namespace BrateRel.vt.root
{
	public class ProfileInfo
	{
		public string userName = string.Empty;
		public double expRate;
		public int vitality;//体力
		public int remainingTime;//回复时间
		public int userLevel;//等级
		public int userGold;//金币
		public int userStar;//星星
		/// <summary>
		/// Set from the present total count by HomeInboxService.GetPresentResult.
		/// </summary>
		public int mailCount;//新着
		public int missionFinishCount;
		/// <summary>
		/// loginFlag starts at 1, while the other numbers start at 0.
		/// </summary>
		public int loginFlag = 1;
		public int reviewFlag;//评论弹框状态
		public int freegachaFlag;//free gasha
		public int firstMachineOnceGachaFlag;//机体gashtag系列抽取flag
		public int firstMachineContinuityGachaFlag;//机体10连gashtakflag
		public int firstPartsOnceGachaFlag;//零件gashtakflag
		public int firstPartsContinuityGachaFlag;//零件10连gashtakflag

		/// <summary>
		/// This and invitationFlag are written by HomeCampaignService.CampaignUpdateJson.
		/// </summary>
		public int invitedReceiveResponse;//招待状态
		public string invitedCodeID = string.Empty;//所填写的邀请码值
		public int invitationFlag;//招待状态
		public string nowServerTime = string.Empty;

	}

	public class RalbenorLoginInfo
	{
		public int loginStatus;
	}
}
