/*
 * Holds the shared state of the ranking panels: cached references to widgets on the ranking list
 * canvas and on the user profile canvas, the loaded friend, world and bonus lists, the period
 * strings and two tab flags. RankingInit has to run before the other methods, because they read
 * the references it fills. It resolves each reference by hierarchy path, but only while that
 * reference is still null, and then sets the bonus label text. InboxCloseHandle takes the panel
 * down by emptying the three lists, destroying the rows under each list's scroll container and
 * turning the world canvas off.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	/// <summary>
	/// Keeps its widget references in two nested holder objects created with the instance, so
	/// RankingInit can test their fields against null on its very first call.
	/// </summary>
	public class HomeRankingViewBase : HomeBaseView
	{
		/// <summary>
		/// Widget references for a world ranking entry. The profile fields point into
		/// rankingUserProfileCanvas, while the Rank100Over panel, the overNow fields and the tab
		/// and my-ranking buttons point into rankingWorldCanvas.
		/// </summary>
		protected class RankingWorldParames
		{
			public Text rank;

			public Text name;

			public Text lastLoginDay;

			public Text highScore;

			public Text machineName;

			public Transform rarity;

			public Text level;

			public Image machineImage;

			public Image charaImage;

			public Transform pastScore;

			public Text lastWeekRanking;

			public Text lastWeekPoint;

			public Text userIdWindow;

			public Transform rankingWorldTabButton;

			public Transform rankingFriendTabButton;

			public Transform rankingBonusTabButton;

			public Transform myRankingButton;

			public Transform rank100OverProfile;

			public Image overNowCharaImage;

			public Text overNowRanking;

			public Text overNowScore;

			public Text overNowUserName;

			public Text overNowUserRank;

			public Text overNowRankingLanguage;

			public Text overNowScoreLanguage;

			public Text overNowUserNameLanguage;

			public Text overNowUserRankLanguage;

			public Text userNameLanguage;

			public Text userRankLanguage;

			public Text userHighScoreLanguage;

			public Text lastWeekRankLanguage;

			public Text lastWeekPointLanguage;

			public Text userIdLanguage;

			public Text userApplyLanguage;

			public Text userApplyInfoCopy;

			public Text midcloseButtonText;

			public Transform midcloseButton;
		}

		/// <summary>
		/// Same profile fields as the world holder, without the Rank100Over and tab entries.
		/// RankingInit fills both holders from identical profile-canvas paths, so each pair, for
		/// instance rankingFriendParames.name and rankingWorldParames.name, is the same Text
		/// component, and a write through either shows in the one profile window.
		/// </summary>
		protected class RankingFriendParames
		{
			public Text rank;

			public Text name;

			public Text lastLoginDay;

			public Text highScore;

			public Text machineName;

			public Transform rarity;

			public Text level;

			public Image machineImage;

			public Image charaImage;

			public Text lastWeekRanking;

			public Text lastWeekPoint;

			public Text userIdWindow;

			public Text userNameLanguage;

			public Text userRankLanguage;

			public Text userHighScoreLanguage;

			public Text lastWeekRankLanguage;

			public Text lastWeekPointLanguage;

			public Text userIdLanguage;

			public Text userApplyLanguage;

			public Text userApplyInfoCopy;

			public Text midcloseButtonText;

			public Transform midcloseButton;

			public Transform pastScore;
		}

		protected bool isRankingWorldOpen;

		protected bool isRankingFriendOpen = true;

		/// <summary>
		/// The three lists are not assigned here. DeleteInboxListUI reads Count on all of them, so
		/// each one must be set before it runs, or it throws NullReferenceException.
		/// </summary>
		protected List<RankingFriendInfo> friendRankingInfoList;

		protected List<RankingFriendInfo> worldRankingInfoList;

		protected List<RankingBonus> rankingBonusInfoList;

		/// <summary>
		/// Both period strings start empty rather than null, so string methods can be called on
		/// them before any period is stored.
		/// </summary>
		protected string rankingStartTime = string.Empty;

		protected string rankingEndTime = string.Empty;

		protected Text periodText;

		/// <summary>
		/// Resolves to the same BackGround/Text object as rankingBonusInfo, held here as its
		/// Transform, so text written through rankingBonusInfo shows on this object too.
		/// </summary>
		protected Transform periodTime;

		protected Transform periodInfo;

		protected Text rankingBonusInfo;

		/// <summary>
		/// Containers of the three lists. DeleteInboxListUI destroys the children of their
		/// WorldScrollRect, FriendScrollRect and BonusScrollRect children, so all three must be
		/// resolved first.
		/// </summary>
		protected Transform rankingworldParent;

		protected Transform rankingfriendParent;

		protected Transform rankingbonusParent;

		protected RankingWorldParames rankingWorldParames = new RankingWorldParames();

		protected RankingFriendParames rankingFriendParames = new RankingFriendParames();

		/// <summary>
		/// Fills every cached reference by path, and each lookup runs only while its field is null,
		/// so later calls cost one null check per field. Because UnityEngine.Object overloads ==, a
		/// reference whose object has been destroyed also tests as null and is looked up again. If
		/// a path no longer exists, FindChild returns null and the chained GetComponent throws, so
		/// renaming anything in these canvases means updating the strings here.
		/// </summary>
		protected void RankingInit()
		{
			// Runs before any lookup. Every path below is resolved against
			// RootBaseModel.rankingUserProfileCanvas or RootBaseModel.rankingWorldCanvas, and a
			// null canvas would throw on the first FindChild.
			RootBaseModel.HomeCommenCanvas();
			if (rankingFriendParames.rank == null)
			{
				// Friend holder: every path in this group is under the profile canvas.
				rankingFriendParames.rank = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/Rank/Title/Text").GetComponent<Text>();
			}
			if (rankingFriendParames.name == null)
			{
				rankingFriendParames.name = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/Name/Title/Pram").GetComponent<Text>();
			}
			if (rankingFriendParames.highScore == null)
			{
				rankingFriendParames.highScore = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/HighScore/Title/Point").GetComponent<Text>();
			}
			if (rankingFriendParames.machineName == null)
			{
				rankingFriendParames.machineName = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/Pram/MachineName/Text").GetComponent<Text>();
			}
			if (rankingFriendParames.rarity == null)
			{
				// Kept as a Transform with no component fetched, unlike the Text fields around it.
				rankingFriendParames.rarity = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/Pram/RarityLv/Rarity");
			}
			if (rankingFriendParames.level == null)
			{
				rankingFriendParames.level = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/Pram/RarityLv/Lv/Pram").GetComponent<Text>();
			}
			if (rankingFriendParames.machineImage == null)
			{
				rankingFriendParames.machineImage = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/Pram/modelData/back/Image").GetComponent<Image>();
			}
			if (rankingFriendParames.charaImage == null)
			{
				rankingFriendParames.charaImage = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/CharaImage/Image").GetComponent<Image>();
			}
			if (rankingFriendParames.midcloseButton == null)
			{
				rankingFriendParames.midcloseButton = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Buttons/MidClose");
			}
			if (rankingFriendParames.lastLoginDay == null)
			{
				rankingFriendParames.lastLoginDay = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Top/Day/Text").GetComponent<Text>();
			}
			if (rankingFriendParames.lastWeekRanking == null)
			{
				rankingFriendParames.lastWeekRanking = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/PastScore/LastWeekRanking/Title/Text").GetComponent<Text>();
			}
			if (rankingFriendParames.lastWeekPoint == null)
			{
				rankingFriendParames.lastWeekPoint = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/PastScore/LastWeekPoint/Title/Text").GetComponent<Text>();
			}
			if (rankingFriendParames.userIdWindow == null)
			{
				rankingFriendParames.userIdWindow = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/UserId/Window/Text").GetComponent<Text>();
			}
			if (rankingFriendParames.pastScore == null)
			{
				// pastScore is the PastScore container itself, the parent of the LastWeekRanking
				// and LastWeekPoint texts fetched just above.
				rankingFriendParames.pastScore = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/PastScore");
			}
			if (rankingFriendParames.userNameLanguage == null)
			{
				// Language fields take the Title object itself, the parent of the value Text
				// fetched earlier. For example, Name/Title is the label and Name/Title/Pram is the
				// value.
				rankingFriendParames.userNameLanguage = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/Name/Title").GetComponent<Text>();
			}
			if (rankingFriendParames.userRankLanguage == null)
			{
				rankingFriendParames.userRankLanguage = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/Rank/Title").GetComponent<Text>();
			}
			if (rankingFriendParames.userHighScoreLanguage == null)
			{
				rankingFriendParames.userHighScoreLanguage = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/HighScore/Title").GetComponent<Text>();
			}
			if (rankingFriendParames.lastWeekRankLanguage == null)
			{
				rankingFriendParames.lastWeekRankLanguage = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/PastScore/LastWeekRanking/Title").GetComponent<Text>();
			}
			if (rankingFriendParames.lastWeekPointLanguage == null)
			{
				rankingFriendParames.lastWeekPointLanguage = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/PastScore/LastWeekPoint/Title").GetComponent<Text>();
			}
			if (rankingFriendParames.userIdLanguage == null)
			{
				rankingFriendParames.userIdLanguage = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/UserId/Window/Title").GetComponent<Text>();
			}
			if (rankingFriendParames.userApplyLanguage == null)
			{
				rankingFriendParames.userApplyLanguage = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/UserIdCopy/Text").GetComponent<Text>();
			}
			if (rankingFriendParames.userApplyInfoCopy == null)
			{
				rankingFriendParames.userApplyInfoCopy = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/UserIdCopy/CopyButton/Text").GetComponent<Text>();
			}
			// World holder: the same profile paths again, which return the same components the
			// friend holder already holds.
			if (rankingWorldParames.rank == null)
			{
				rankingWorldParames.rank = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/Rank/Title/Text").GetComponent<Text>();
			}
			if (rankingWorldParames.name == null)
			{
				rankingWorldParames.name = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/Name/Title/Pram").GetComponent<Text>();
			}
			if (rankingWorldParames.highScore == null)
			{
				rankingWorldParames.highScore = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/HighScore/Title/Point").GetComponent<Text>();
			}
			if (rankingWorldParames.machineName == null)
			{
				rankingWorldParames.machineName = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/Pram/MachineName/Text").GetComponent<Text>();
			}
			if (rankingWorldParames.rarity == null)
			{
				rankingWorldParames.rarity = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/Pram/RarityLv/Rarity");
			}
			if (rankingWorldParames.level == null)
			{
				rankingWorldParames.level = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/Pram/RarityLv/Lv/Pram").GetComponent<Text>();
			}
			if (rankingWorldParames.machineImage == null)
			{
				rankingWorldParames.machineImage = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/Pram/modelData/back/Image").GetComponent<Image>();
			}
			if (rankingWorldParames.charaImage == null)
			{
				rankingWorldParames.charaImage = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/CharaImage/Image").GetComponent<Image>();
			}
			if (rankingWorldParames.midcloseButton == null)
			{
				rankingWorldParames.midcloseButton = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Buttons/MidClose");
			}
			if (rankingWorldParames.lastLoginDay == null)
			{
				rankingWorldParames.lastLoginDay = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Top/Day/Text").GetComponent<Text>();
			}
			if (rankingWorldParames.lastWeekRanking == null)
			{
				rankingWorldParames.lastWeekRanking = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/PastScore/LastWeekRanking/Title/Text").GetComponent<Text>();
			}
			if (rankingWorldParames.lastWeekPoint == null)
			{
				rankingWorldParames.lastWeekPoint = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/PastScore/LastWeekPoint/Title/Text").GetComponent<Text>();
			}
			if (rankingWorldParames.userIdWindow == null)
			{
				rankingWorldParames.userIdWindow = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/UserId/Window/Text").GetComponent<Text>();
			}
			// From here the world holder also reads from rankingWorldCanvas. Rank100Over and its
			// overNow children exist only in this holder.
			if (rankingWorldParames.rank100OverProfile == null)
			{
				rankingWorldParames.rank100OverProfile = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/Rank100Over");
			}
			if (rankingWorldParames.overNowCharaImage == null)
			{
				rankingWorldParames.overNowCharaImage = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/Rank100Over/Window/Contents/CharaImage/Image").GetComponent<Image>();
			}
			if (rankingWorldParames.overNowRanking == null)
			{
				rankingWorldParames.overNowRanking = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/Rank100Over/Window/Contents/NowRanking/Text").GetComponent<Text>();
			}
			if (rankingWorldParames.overNowScore == null)
			{
				rankingWorldParames.overNowScore = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/Rank100Over/Window/Contents/NowScore/Text").GetComponent<Text>();
			}
			if (rankingWorldParames.overNowUserName == null)
			{
				rankingWorldParames.overNowUserName = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/Rank100Over/Window/Contents/UserName/Text").GetComponent<Text>();
			}
			if (rankingWorldParames.overNowUserRank == null)
			{
				rankingWorldParames.overNowUserRank = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/Rank100Over/Window/Contents/UserRank/Text").GetComponent<Text>();
			}
			// Back on the profile canvas, the same PastScore container the friend holder caches.
			if (rankingWorldParames.pastScore == null)
			{
				rankingWorldParames.pastScore = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/PastScore");
			}
			// List containers on the world canvas. They are looked up once for the whole view, not
			// per holder.
			if (rankingworldParent == null)
			{
				rankingworldParent = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/Window/WorldRankingList");
			}
			if (rankingfriendParent == null)
			{
				rankingfriendParent = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/Window/FriendRankingList");
			}
			if (rankingbonusParent == null)
			{
				rankingbonusParent = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/Window/BonusRankingList");
			}
			// As with the profile labels, each overNow Language field is the parent of the value
			// Text fetched above, for example NowRanking versus NowRanking/Text.
			if (rankingWorldParames.overNowRankingLanguage == null)
			{
				rankingWorldParames.overNowRankingLanguage = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/Rank100Over/Window/Contents/NowRanking").GetComponent<Text>();
			}
			if (rankingWorldParames.overNowScoreLanguage == null)
			{
				rankingWorldParames.overNowScoreLanguage = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/Rank100Over/Window/Contents/NowScore").GetComponent<Text>();
			}
			if (rankingWorldParames.overNowUserNameLanguage == null)
			{
				rankingWorldParames.overNowUserNameLanguage = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/Rank100Over/Window/Contents/UserName").GetComponent<Text>();
			}
			if (rankingWorldParames.overNowUserRankLanguage == null)
			{
				rankingWorldParames.overNowUserRankLanguage = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/Rank100Over/Window/Contents/UserRank").GetComponent<Text>();
			}
			if (rankingWorldParames.userNameLanguage == null)
			{
				rankingWorldParames.userNameLanguage = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/Name/Title").GetComponent<Text>();
			}
			if (rankingWorldParames.userRankLanguage == null)
			{
				rankingWorldParames.userRankLanguage = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/Rank/Title").GetComponent<Text>();
			}
			if (rankingWorldParames.userHighScoreLanguage == null)
			{
				rankingWorldParames.userHighScoreLanguage = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/HighScore/Title").GetComponent<Text>();
			}
			if (rankingWorldParames.lastWeekRankLanguage == null)
			{
				rankingWorldParames.lastWeekRankLanguage = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/PastScore/LastWeekRanking/Title").GetComponent<Text>();
			}
			if (rankingWorldParames.lastWeekPointLanguage == null)
			{
				rankingWorldParames.lastWeekPointLanguage = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/PastScore/LastWeekPoint/Title").GetComponent<Text>();
			}
			if (rankingWorldParames.userIdLanguage == null)
			{
				rankingWorldParames.userIdLanguage = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/UserId/Window/Title").GetComponent<Text>();
			}
			if (rankingWorldParames.userApplyLanguage == null)
			{
				rankingWorldParames.userApplyLanguage = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/UserIdCopy/Text").GetComponent<Text>();
			}
			if (rankingWorldParames.userApplyInfoCopy == null)
			{
				rankingWorldParames.userApplyInfoCopy = RootBaseModel.rankingUserProfileCanvas.FindChild("Offset/Background/Contents/Bottom/UserInfo/UserIdCopy/CopyButton/Text").GetComponent<Text>();
			}
			// The tab and my-ranking buttons are cached as Transforms only. No Button component is
			// fetched here.
			if (rankingWorldParames.rankingWorldTabButton == null)
			{
				rankingWorldParames.rankingWorldTabButton = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/WorldButtonType/WorldTab");
			}
			if (rankingWorldParames.rankingFriendTabButton == null)
			{
				rankingWorldParames.rankingFriendTabButton = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/WorldButtonType/FriendTab");
			}
			if (rankingWorldParames.myRankingButton == null)
			{
				rankingWorldParames.myRankingButton = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/WorldButtonType/MyRankingButton");
			}
			if (rankingWorldParames.rankingBonusTabButton == null)
			{
				rankingWorldParames.rankingBonusTabButton = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/WorldButtonType/RewardTab");
			}
			// periodText is the Text under Window/Info, and periodInfo below is that Info object
			// itself.
			if (periodText == null)
			{
				periodText = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/Window/Info/Text").GetComponent<Text>();
			}
			// periodTime and rankingBonusInfo, further down, use the same BackGround/Text path,
			// one as a Transform and one as its Text.
			if (periodTime == null)
			{
				periodTime = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/BackGround/Text");
			}
			if (periodInfo == null)
			{
				periodInfo = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/Window/Info");
			}
			if (rankingBonusInfo == null)
			{
				rankingBonusInfo = RootBaseModel.rankingWorldCanvas.FindChild("Offset/Window/BackGround/Text").GetComponent<Text>();
			}
			// Called last because it writes through rankingBonusInfo, which is only assigned just
			// above.
			InitLanguage();
		}

		/// <summary>
		/// Sets the bonus info text from LabelUtils by key. It assumes RankingInit has already
		/// resolved rankingBonusInfo, because calling it first throws on the null field. The object
		/// it writes is also the one periodTime points to.
		/// </summary>
		public void InitLanguage()
		{
			rankingBonusInfo.text = LabelUtils.GetLabel("Ranking_00000014");
		}

		/// <summary>
		/// Closes the panel in three steps. It first empties the lists and rows. It then leaves the
		/// world canvas's GraphicRaycaster enabled, so the canvas takes pointer input when it is
		/// shown again. Finally it passes false to ComponentUtils.SetActiveTransform for that
		/// canvas.
		/// </summary>
		public void InboxCloseHandle()
		{
			DeleteInboxListUI();
			RootBaseModel.rankingWorldCanvas.GetComponent<GraphicRaycaster>().enabled = true;
			ComponentUtils.SetActiveTransform(RootBaseModel.rankingWorldCanvas, false);
		}

		/// <summary>
		/// Empties the three info lists and destroys the rows under each scroll container. Only the
		/// direct children of WorldScrollRect, FriendScrollRect and BonusScrollRect are removed,
		/// not the containers. The Count checks only skip Clear on lists that are already empty,
		/// and a null list throws on Count.
		/// </summary>
		public void DeleteInboxListUI()
		{
			if (friendRankingInfoList.Count > 0)
			{
				friendRankingInfoList.Clear();
			}
			if (worldRankingInfoList.Count > 0)
			{
				worldRankingInfoList.Clear();
			}
			if (rankingBonusInfoList.Count > 0)
			{
				rankingBonusInfoList.Clear();
			}
			// Destroying inside the foreach works because Object.Destroy is deferred until after
			// the current update, so the child set does not change while it is enumerated. The
			// rows stay in the hierarchy until then. If WorldScrollRect is missing, FindChild
			// returns null and this foreach throws.
			foreach (Transform item in rankingworldParent.FindChild("WorldScrollRect"))
			{
				if (item != null)
				{
					Object.Destroy(item.gameObject);
				}
			}
			// Same deferred removal for the friend rows under FriendScrollRect.
			foreach (Transform item2 in rankingfriendParent.FindChild("FriendScrollRect"))
			{
				if (item2 != null)
				{
					Object.Destroy(item2.gameObject);
				}
			}
			// Same for the bonus rows. Once the frame's destruction has run, all three scroll
			// containers have no children left.
			foreach (Transform item3 in rankingbonusParent.FindChild("BonusScrollRect"))
			{
				if (item3 != null)
				{
					Object.Destroy(item3.gameObject);
				}
			}
		}
	}
}
