/*
 * Fills one row of a ranking list from a RankingFriendInfo and its place number. Awake finds the
 * row's images and texts by path. InitFriendListParams picks backgrounds by ranking type and marks
 * the row if it belongs to the current player. It sets name, score and level, then picks one of
 * three rank badges: a trophy for places 1 to 3, a laurel with the number for 4 and 5, and a plain
 * number otherwise. The row keeps userId and the ranking type so that OnUserInfoView can ask
 * HomeRankingView to open that user's details.
 */
using BrateRel.vt.root;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	public class FriendRankingListHandle : MonoBehaviour
	{
		public string userId;
		private Text name;
		private Text highScore;
		private Text highScorePt;
		private Image icon;
		private Image HighRankImage123;
		private Image HighRankImage45;
		private Text HighRankText45;
		private Text HighRankTextOther;
		private Text userRanking;
		private Text userRankingLanguage;
		private Transform RankHigh;
		private Transform Rank4or5th;
		private Transform RankOther;
		private Image frame;
		private Image BackGround;
		private Image ScoreWindowBackGround;
		/// <summary>
		/// Marker shown only on the row whose userId matches the player's invitedCodeID.
		/// </summary>
		private Transform MyRankinglistMark ;

		/// <summary>
		/// Stored at init and passed back in OnUserInfoView, so the detail view learns which
		/// ranking list opened it.
		/// </summary>
		public RankingProfile rankingType;

		private void Awake()
		{
			if (icon == null)
			{
				icon = transform.FindChild("UserProfile/BackGround/Character").GetComponent<Image>();
			}

			if (BackGround == null)
			{
				BackGround = transform.FindChild("UserProfile/BackGround").GetComponent<Image>();
			}
			if (ScoreWindowBackGround == null)
			{
				ScoreWindowBackGround = transform.FindChild("UserProfile/BackGround/ScoreWindow").GetComponent<Image>();
			}
			if (frame == null)
			{
				frame = transform.FindChild("UserProfile/Frame").GetComponent<Image>();
			}

			if (MyRankinglistMark == null)
			{
				MyRankinglistMark = transform.FindChild("MyRankinglistMark");
			}

			if (name == null)
			{
				name = transform.FindChild("UserProfile/BackGround/Name").GetComponent<Text>();
			}

			if (highScore == null)
			{
				highScore = transform.FindChild("UserProfile/BackGround/ScoreWindow/Pram").GetComponent<Text>();
			}
			if (highScorePt == null)
			{
				highScorePt = transform.FindChild("UserProfile/BackGround/ScoreWindow/Pt").GetComponent<Text>();
			}
			if (RankHigh == null)
			{
				// RankHigh and HighRankImage123 point to the same node: the Transform is used to
				// show or hide it, and the Image to swap its sprite. Rank4or5th with
				// HighRankImage45, and RankOther with HighRankTextOther, are paired the same way.
				RankHigh = transform.FindChild("RankImage/HighRank");
			}

			if (Rank4or5th == null)
			{
				Rank4or5th = transform.FindChild("RankImage/4or5th");
			}
			if (RankOther == null)
			{
				RankOther = transform.FindChild("RankImage/Other");
			}
			if (HighRankImage123 == null)
			{
				HighRankImage123 = transform.FindChild("RankImage/HighRank").GetComponent<Image>();
			}
			if (HighRankImage45 == null)
			{
				HighRankImage45 = transform.FindChild("RankImage/4or5th").GetComponent<Image>();
			}
			if (HighRankText45 == null)
			{
				HighRankText45 = transform.FindChild("RankImage/4or5th/Text").GetComponent<Text>();
			}
			if (HighRankTextOther == null)
			{
				HighRankTextOther = transform.FindChild("RankImage/Other").GetComponent<Text>();
			}

			if (userRanking == null)
			{
				// The nested "Rank/Rank" text receives the level number, while its parent "Rank"
				// text holds the localized label.
				userRanking = transform.FindChild("UserProfile/BackGround/Rank/Rank").GetComponent<Text>();
			}
			if (userRankingLanguage == null)
			{
				userRankingLanguage = transform.FindChild("UserProfile/BackGround/Rank").GetComponent<Text>();
			}
		}

		public void InitFriendListParams(RankingFriendInfo rankingfriendInfo, int orderNumber,RankingProfile rankingViewType)
		{
			// Only FriendRankingInfo swaps in the world background sprites. Other types keep
			// whatever sprites the row already had.
			if(rankingViewType == RankingProfile.FriendRankingInfo)
			{
				BackGround.sprite = Resources.Load("Prefabs/Ranking/RankingImage/rank_world_bg", typeof(Sprite)) as Sprite;
				ScoreWindowBackGround.sprite = Resources.Load("Prefabs/Ranking/RankingImage/score_world", typeof(Sprite)) as Sprite;
			}
			// Compares against profileInfo.invitedCodeID. The marker is only switched on here and
			// is not switched off for rows that do not match.
			if(rankingfriendInfo.userInfo.userId == HomeManageSingleton.Instance().homeManageModel.profileInfo.invitedCodeID)
			{
				ComponentUtils.SetActiveTransform(MyRankinglistMark, true);
				MyRankinglistMark.GetComponent<Image>().sprite = Resources.Load("Prefabs/Ranking/RankingImage/myrank_world_bg", typeof(Sprite)) as Sprite;
			}
			icon.sprite = RootManageSingleton.Instance().GetRacerSprite(rankingfriendInfo.carInfo.racerId, RacerSpriteType.PlayGarageMin);
			userId = rankingfriendInfo.userInfo.userId;
			name.text = rankingfriendInfo.userInfo.userName;
			// Shows the score string unchanged.
			highScore.text = rankingfriendInfo.userRankInfo.score;
			rankingType = rankingViewType;
			// Shows the user's level, not their place; the place is drawn by the switch below.
			userRanking.text = rankingfriendInfo.userInfo.userLevel.ToString();
			userRankingLanguage.text = LabelUtils.GetLabel("Ranking_00000001");
			// Each case shows exactly one of the three badge groups and hides the other two. For
			// example, orderNumber 7 falls to default: RankOther shows the text "7" with the top4
			// frame.
			switch(orderNumber)
			{
			case 1:
				ComponentUtils.SetActiveTransform(RankHigh, true);
				ComponentUtils.SetActiveTransform(Rank4or5th, false);
				ComponentUtils.SetActiveTransform(RankOther, false);
				// Builds the trophy sprite path from a fixed folder plus icon_trophy_1. Places 2
				// and 3 differ only in this suffix and their frame.
				HighRankImage123.sprite = Resources.Load(new StringBuilder("Prefabs/Ranking/RankingImage/").Append("icon_trophy_1").ToString(), typeof(Sprite)) as Sprite;
				frame.sprite = Resources.Load("Prefabs/Ranking/RankingImage/top1_frame", typeof(Sprite)) as Sprite;
				break;
			case 2:
				ComponentUtils.SetActiveTransform(RankHigh, true);
				ComponentUtils.SetActiveTransform(Rank4or5th, false);
				ComponentUtils.SetActiveTransform(RankOther, false);
				HighRankImage123.sprite = Resources.Load(new StringBuilder("Prefabs/Ranking/RankingImage/").Append("icon_trophy_2").ToString(), typeof(Sprite)) as Sprite;
				frame.sprite = Resources.Load("Prefabs/Ranking/RankingImage/top2_frame", typeof(Sprite)) as Sprite;
				break;
			case 3:
				ComponentUtils.SetActiveTransform(RankHigh, true);
				ComponentUtils.SetActiveTransform(Rank4or5th, false);
				ComponentUtils.SetActiveTransform(RankOther, false);
				HighRankImage123.sprite = Resources.Load(new StringBuilder("Prefabs/Ranking/RankingImage/").Append("icon_trophy_3").ToString(), typeof(Sprite)) as Sprite;
				frame.sprite = Resources.Load("Prefabs/Ranking/RankingImage/top3_frame", typeof(Sprite)) as Sprite;
				break;
			case 4:
				ComponentUtils.SetActiveTransform(RankHigh, false);
				ComponentUtils.SetActiveTransform(Rank4or5th, true);
				ComponentUtils.SetActiveTransform(RankOther, false);
				HighRankImage45.sprite = Resources.Load(new StringBuilder("Prefabs/Ranking/RankingImage/").Append("icon_laurel_4").ToString(), typeof(Sprite)) as Sprite;
				// Also prints the place on the laurel, so place 4 shows "4".
				HighRankText45.text = orderNumber.ToString();
				frame.sprite = Resources.Load("Prefabs/Ranking/RankingImage/top4_frame", typeof(Sprite)) as Sprite;
				break;
			case 5:
				ComponentUtils.SetActiveTransform(RankHigh, false);
				ComponentUtils.SetActiveTransform(Rank4or5th, true);
				ComponentUtils.SetActiveTransform(RankOther, false);
				HighRankImage45.sprite = Resources.Load(new StringBuilder("Prefabs/Ranking/RankingImage/").Append("icon_laurel_5").ToString(), typeof(Sprite)) as Sprite;
				HighRankText45.text = orderNumber.ToString();
				// Place 5 and every later place reuse the top4 frame.
				frame.sprite = Resources.Load("Prefabs/Ranking/RankingImage/top4_frame", typeof(Sprite)) as Sprite;
				break;
			// Also catches 0 and negative numbers, which get a plain number badge.
			default:
				ComponentUtils.SetActiveTransform(RankHigh, false);
				ComponentUtils.SetActiveTransform(Rank4or5th, false);
				ComponentUtils.SetActiveTransform(RankOther, true);
				HighRankTextOther.text = orderNumber.ToString();
				frame.sprite = Resources.Load("Prefabs/Ranking/RankingImage/top4_frame", typeof(Sprite)) as Sprite;
				break;
			}
	
		}
		/// <summary>
		/// Friend情報を画面へ
		/// </summary>
		public void OnUserInfoView()
		{
			// Looks up HomeRankingView on the same "HomeView" object that the other row types use
			// for their own views.
			GameObject.Find("HomeContextRoot").transform.FindChild("HomeView").GetComponent<HomeRankingView>().OnGetFriendInfoButtonClick(userId,rankingType);
		}
	} // class FriendRankingListHandle
}
