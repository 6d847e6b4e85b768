/*
 * Runs a ranking screen with friend, world and reward tabs. InitRankingViewData copies the lists
 * and the period from an AllRankingInfo. Once all asset bundles are loaded, getRankingInfo selects
 * the friend tab, writes the period text and builds all three scroll lists: friends at once, and
 * world and rewards in coroutines that add one row per 0.01 s. Tab clicks only switch the visible
 * parent and the tab styling. The world coroutine records the player's position, which
 * OnSelfRankingInfoView uses to scroll to that row or to open the beyond-100 panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BrateRel.vt.root
{
	public class HomeRankingView : HomeRankingViewBase
	{
		//自分のランキング情報
		public RankingFriendInfo rankingSelfInfo = null;
		//ランキングの現在の表示画面(フレンド/ワールド/報酬)
		public RankingProfile rankingViewType;
		//自身のランキング
		public int SelfOrderPos = 0;
		//ユーザーID_コピー使用値
		public string copyUserId = null;
		//ランキングの検索の重複防止
		private bool selfClick = false;
		//ランキング情報
		public static AllRankingInfo allRankingInfo = null;

		internal void init()
		{
			RankingInit();
		}

		internal void unInit()
		{
			// Clears the lists in place and empties the period strings. rankingStartTime and
			// rankingEndTime must be non-null, since Equals is called on them.
			if(this.friendRankingInfoList != null )
				this.friendRankingInfoList.Clear();
			if(this.worldRankingInfoList != null )
				this.worldRankingInfoList.Clear();
			if(!this.rankingStartTime.Equals(string.Empty))
				this.rankingStartTime = string.Empty;
			if(!this.rankingEndTime.Equals(string.Empty))
				this.rankingEndTime = string.Empty;
		}

		//前の画面に戻るボタン
		public void OnBackHomeStart()
		{
			// Resets the self-search state, so a later visit starts without a pending lookup.
			selfClick = false;
			SelfOrderPos = 0;

			// StopCoroutine by name stops only coroutines started with the same string, which is
			// how getRankingInfo starts these two.
			StopCoroutine("InitWorldRankingExcute");
			StopCoroutine("InitRankingBonus");

			dispatcher.Dispatch("PlaySE", "SE047");

			SetHomeActive(RootBaseModel.rankingWorldCanvas);

			InboxCloseHandle();
		}

		//フレンドランキングのボタンクリック処理
		public void OnRankingFriendButtonClick()
		{
			//ワールド画面⇔フレンド画面を表示割り振り
			isRankingWorldOpen = false;
			isRankingFriendOpen = true;

			//スクロールアイテムを選別する
			rankingViewType = RankingProfile.FriendRankingInfo;
			// ResetUI restyles the period and tab buttons for the current rankingViewType, so the
			// type has to be set before the call.
			ResetUI();

			SetRankingScrollChange(rankingfriendParent,
				rankingworldParent,
				rankingbonusParent
			);
		}

		//ワールドランキングのボタンクリック処理
		public void OnRankingWorldButtonClick()
		{
			//ワールド画面⇔フレンド画面を表示割り振り
			isRankingWorldOpen = true;
			isRankingFriendOpen = false;

			//スクロールアイテムを選別する
			rankingViewType = RankingProfile.WorldRankingInfo;
			ResetUI();

			SetRankingScrollChange(rankingworldParent,
				rankingfriendParent,
				rankingbonusParent
			);
		}

		public void OnRankingBounsButtonClick()
		{
			isRankingWorldOpen = false;
			isRankingFriendOpen = false;

			//スクロールアイテムを選別する
			rankingViewType = RankingProfile.RankingBonusInfo;
			ResetUI();

			SetRankingScrollChange(rankingbonusParent,
				rankingworldParent,
				rankingfriendParent);
		}

		//UIの非アクティブ処理
		private void SetTabButtonShow()
		{
			// The tab of the current view becomes grey and non-interactive, and the other two
			// become white and clickable. Other RankingProfile values change nothing.
			switch(rankingViewType)
			{
			case RankingProfile.FriendRankingInfo:
				rankingWorldParames.rankingWorldTabButton.GetComponent<Button>().interactable = true;
				rankingWorldParames.rankingWorldTabButton.GetComponent<Image>().color = Color.white;
				rankingWorldParames.rankingFriendTabButton.GetComponent<Button>().interactable = false;
				rankingWorldParames.rankingFriendTabButton.GetComponent<Image>().color = Color.gray;
				rankingWorldParames.rankingBonusTabButton.GetComponent<Button>().interactable = true;
				rankingWorldParames.rankingBonusTabButton.GetComponent<Image>().color = Color.white;
				break;
			case RankingProfile.WorldRankingInfo:
				rankingWorldParames.rankingWorldTabButton.GetComponent<Button>().interactable = false;
				rankingWorldParames.rankingWorldTabButton.GetComponent<Image>().color = Color.gray;
				rankingWorldParames.rankingFriendTabButton.GetComponent<Button>().interactable = true;
				rankingWorldParames.rankingFriendTabButton.GetComponent<Image>().color = Color.white;
				rankingWorldParames.rankingBonusTabButton.GetComponent<Button>().interactable = true;
				rankingWorldParames.rankingBonusTabButton.GetComponent<Image>().color = Color.white;
				break;
			case RankingProfile.RankingBonusInfo:
				rankingWorldParames.rankingWorldTabButton.GetComponent<Button>().interactable = true;
				rankingWorldParames.rankingWorldTabButton.GetComponent<Image>().color = Color.white;
				rankingWorldParames.rankingFriendTabButton.GetComponent<Button>().interactable = true;
				rankingWorldParames.rankingFriendTabButton.GetComponent<Image>().color = Color.white;
				rankingWorldParames.rankingBonusTabButton.GetComponent<Button>().interactable = false;
				rankingWorldParames.rankingBonusTabButton.GetComponent<Image>().color = Color.gray;
				break;
			}
		}

		public void ResetUI()
		{
			selfClick = false;
			dispatcher.Dispatch("PlaySE", "SE047");

			// The world tab gets the green period frame and colour, and the friend and reward tabs
			// share the other sprite. The my-ranking button shows only on the world tab, and the
			// period label and time are hidden only on the reward tab.
			if(rankingViewType != RankingProfile.WorldRankingInfo)
			{
				periodInfo.transform.parent.GetComponent<Image>().sprite = Resources.Load("Prefabs/Ranking/RankingImage/common_pop_parts1_b2", typeof(Sprite)) as Sprite;
				periodInfo.GetComponent<Image>().color = Color.white;
			}
			else
			{
				periodInfo.transform.parent.GetComponent<Image>().sprite = Resources.Load("Prefabs/Ranking/RankingImage/common_pop_parts1_g1", typeof(Sprite)) as Sprite;
				periodInfo.GetComponent<Image>().color = Color.green;
			}
			ComponentUtils.SetActiveTransform(rankingWorldParames.myRankingButton, rankingViewType == RankingProfile.WorldRankingInfo? true : false);
			ComponentUtils.SetActiveTransform(periodInfo, rankingViewType == RankingProfile.RankingBonusInfo? false : true);
			ComponentUtils.SetActiveTransform(periodTime, rankingViewType == RankingProfile.RankingBonusInfo? false : true);

			SetTabButtonShow();
		}

		//ランキング情報を生成
		public void InitRankingViewData(AllRankingInfo getRankingInfo)
		{
			friendRankingInfoList = getRankingInfo.friendRankingInfoList;
			worldRankingInfoList = getRankingInfo.worldRankingInfoList;
			rankingStartTime = getRankingInfo.rankingStartTime;
			rankingEndTime = getRankingInfo.rankingEndTime;

			//////////////////////////////////////////////////////////////////////////
			// HomeViewでDBチェックが起動しないように、ランキングStart中は
			// True、その以外は常にFalse
			// false→リサイズしない及びハートとコイン情報の取得処理しない
			// true→リサイズする
			//////////////////////////////////////////////////////////////////////////
			HomeBaseView.DbRequestIng = true;

			// アセットバンドルの取得確認
			if(!RootManageSingleton.Instance().AllAssetLoaded)
			{
				// While bundles are still loading, getRankingInfo is handed to the message box as
				// its last argument instead of being called now, and DbRequestIng stays true until
				// it runs.
				NavigationDialogUtils.OpenCustomMessageBox(
					CustomDialogUtils.ButtonType.one, 
					string.Empty, 
					LabelUtils.GetLabel("Message_00000001"), 
					this.getRankingInfo);
			}
			else
			{
				this.getRankingInfo();
			}
		}

		public void getRankingInfo()
		{
			// Clears the flag set in InitRankingViewData whether or not assets have loaded. If
			// they still have not, nothing is drawn.
			HomeBaseView.DbRequestIng = false;

			if(RootManageSingleton.Instance().AllAssetLoaded)
			{
				//クラス情報を取得
				rankingBonusInfoList = HomeManageSingleton.Instance().homeManageModel.masterModel.rankingBonusInfoList;

				//フレンド画面を表示
				rankingViewType = RankingProfile.FriendRankingInfo;

				SetRankingScrollChange(rankingfriendParent, 
					rankingworldParent,
					rankingbonusParent
				);

				getRankingPeriod();

				SetRankingWorldInboxActive(RootBaseModel.homeUiCanvas);

				// StartCoroutine runs each coroutine up to its first yield right away, so their
				// writes to rankingViewType happen within these calls, and the field ends as
				// RankingBonusInfo.
				ResetUI();

				//フレンド情報を更新
				InitFriendRankingExcute();

				//ワールド情報を更新
				StartCoroutine("InitWorldRankingExcute");

				//報酬画面を更新
				StartCoroutine("InitRankingBonus");
			}
		}

		//表示する開催期間を取得
		public void getRankingPeriod()
		{
			//Start
			string startMonth = string.Empty;
			string startDay = string.Empty;
			//End
			string endMonth = string.Empty;
			string endDay = string.Empty;
			//result
			string periodTextString = string.Empty;

			// Both strings need at least 10 characters. In a value shaped yyyy-MM-dd, the month is
			// read from offset 5 and the day from offset 8. On failure the four parts stay empty
			// and the label is still written with blanks.
			if(rankingStartTime.Equals(string.Empty) || 
				rankingEndTime.Equals(string.Empty) || 
				rankingStartTime.Length < 10 || 
				rankingEndTime.Length < 10)
			{
				Debug.Log("DB Error!");
			}
			else
			{
				startMonth 	= 	rankingStartTime.Substring(5, 2);
				startDay 	= 	rankingStartTime.Substring(8, 2);
				endMonth 	= 	rankingEndTime.Substring(5, 2);
				endDay 	= 	rankingEndTime.Substring(8, 2);
			}

			periodTextString = string.Format(LabelUtils.GetLabel("Ranking_00000013"), startMonth, startDay, endMonth, endDay);
			periodText.text = periodTextString;
		}

		//////////////////////////////////////////////////////////////////////////
		// フレンドの順位一覧
		//////////////////////////////////////////////////////////////////////////
		private void InitFriendRankingExcute()
		{
			rankingViewType = RankingProfile.FriendRankingInfo;

			if(friendRankingInfoList != null && friendRankingInfoList.Count > 0)
			{
				//フレンドプロフィールSort
				friendRankingInfoList = friendRankingInfoList.OrderBy(x => x.userRankInfo.orderNumber).ToList();

				//プロフィールなしが最後に表示される
				RectTransform rectTrans = rankingfriendParent.FindChild("FriendScrollRect").GetComponent<RectTransform>();
				// Scrolls back to the top and sizes the content at 166.35 per friend plus one
				// spare row: 3 friends give 4 × 166.35 = 665.4.
				rectTrans.anchoredPosition = new Vector2(0, 0);
				rectTrans.sizeDelta = new Vector2(rectTrans.sizeDelta.x, (friendRankingInfoList.Count + 1) * 166.35f);

				//フレンド情報を順位で順番にInitする
				int counter = 1;
				foreach(var item in friendRankingInfoList)
				{
					// Rows are created in rank order and named FriendRanking1, FriendRanking2 and
					// so on.
					GameObject insBtn = Instantiate(Resources.Load(new StringBuilder("Prefabs/Ranking/").Append("RankingUserData").ToString())) as GameObject;
					insBtn.transform.SetParent(rectTrans, false);
					insBtn.GetComponent<FriendRankingListHandle>().InitFriendListParams(item, item.userRankInfo.orderNumber, rankingViewType);

					//生成したGameobectの名前を設定
					insBtn.name = "FriendRanking" + counter++;
				}
			}
		}

		//フレンド情報で座標をもとめて順位を出す
		private IEnumerator InitWorldRankingExcute()
		{
			rankingViewType = RankingProfile.WorldRankingInfo;

			//ワールド情報で総合ポイントをもとめる
			worldRankingInfoList = worldRankingInfoList.OrderBy(x => x.userRankInfo.orderNumber).ToList();

			//プロフィールなしが最後に表示される
			RectTransform rectTrans = rankingworldParent.FindChild("WorldScrollRect").GetComponent<RectTransform>();
			rectTrans.anchoredPosition = new Vector2(0, 0);

			// The height covers the rows plus one spare row, capped near 100 rows. For example, 40
			// entries give 41 × 166.35 = 6820.35, and more than 100 entries give 16635, which is
			// exactly 100 rows.
			if(worldRankingInfoList.Count <= 100)
			{
				rectTrans.sizeDelta = new Vector2(rectTrans.sizeDelta.x, (worldRankingInfoList.Count + 1) * 166.35f);
			}
			else
			{
				rectTrans.sizeDelta = new Vector2(rectTrans.sizeDelta.x, 16635f);
			}

			int counter = 1;
			int SelfPos = 1;
			for(int i = 0; i < worldRankingInfoList.Count; i++)
			{
				// The 0.01-second wait per entry spreads the work over frames. It applies to every
				// entry, including those past 100 that create no row.
				yield return new WaitForSeconds(0.01f);
				if(worldRankingInfoList != null && worldRankingInfoList[i] != null)
				{
					//自分の場所を計算する
					if(worldRankingInfoList[i].userInfo.userId == HomeManageSingleton.Instance().homeManageModel.profileInfo.invitedCodeID)
					{
						SelfOrderPos = SelfPos;
						rankingSelfInfo = worldRankingInfoList[i];
					}
					SelfPos++;

					//100位まで生成する
					if(counter <= 100 && counter <= worldRankingInfoList.Count)
					{
						GameObject insBtn = Instantiate(Resources.Load(new StringBuilder("Prefabs/Ranking/").Append("RankingUserData").ToString())) as GameObject;
						insBtn.transform.SetParent(rectTrans, false);
						insBtn.GetComponent<FriendRankingListHandle>().InitFriendListParams(worldRankingInfoList[i], worldRankingInfoList[i].userRankInfo.orderNumber, RankingProfile.WorldRankingInfo);

						//生成したGameobectの名前を設定
						insBtn.name = "WorldRanking" + counter++;

						//Playerスコアがない.
						//非表示
						if(worldRankingInfoList[i].userRankInfo.score == "0")
						{
							ComponentUtils.SetActiveTransform(insBtn.transform, false);
						}
					}
				}
				else
				{
					// A null entry ends the loop, so the entries after it are neither counted nor
					// drawn.
					break;
				}
			}

			// If the my-ranking button was pressed before SelfOrderPos was known, selfClick is
			// still true, and the lookup is repeated now.
			if(selfClick)
			{
				OnSelfRankingInfoView();
			}
		}

        //報酬画面を更新
		public IEnumerator InitRankingBonus()
		{
			rankingViewType = RankingProfile.RankingBonusInfo;

			// Rewards are sorted by startOrder, and each gets exactly one row height with no spare
			// row. The running counter, not startOrder, is passed to InitRankListParams.
			if(rankingBonusInfoList != null && rankingBonusInfoList.Count > 0)
			{
				rankingBonusInfoList = rankingBonusInfoList.OrderBy(x => x.startOrder).ToList();

				//プロフィールなしが最後に表示される
				RectTransform rectTrans = rankingbonusParent.FindChild("BonusScrollRect").GetComponent<RectTransform>();
				rectTrans.anchoredPosition = new Vector2(0, 0);
				rectTrans.sizeDelta = new Vector2(rectTrans.sizeDelta.x, rankingBonusInfoList.Count * 166.35f);

				int counter = 1;
				foreach(var item in rankingBonusInfoList)
				{
					yield return new WaitForSeconds(0.01f);

					GameObject insBtn = Instantiate(Resources.Load(new StringBuilder("Prefabs/Ranking/").Append("RankingRewardData").ToString())) as GameObject;
					insBtn.transform.SetParent(rectTrans, false);
					insBtn.GetComponent<RewardRankingListHandle>().InitRankListParams(item, counter);

					//生成したGameobectの名前を設定
					insBtn.name = "RewardRanking" + counter++;
				}
			}
		}

		//フレンド情報ボタン
		public void OnGetFriendInfoButtonClick(string userId, RankingProfile rankingViewType)
		{
			// The parameter hides the field of the same name. Only the passed type picks the
			// branch, and anything other than FriendRankingInfo is looked up in the world list.
			// Lookups use the static allRankingInfo, and userId must be present in it.
			RankingProfile viewType = rankingViewType;
			RankingFriendInfo friendInfo = null;

			//フレンド
			if(viewType == RankingProfile.FriendRankingInfo)
			{
				friendInfo = allRankingInfo.friendRankingInfoList.FirstOrDefault(x => x.userInfo.userId == userId);

				ComponentUtils.SetActiveTransform(RootBaseModel.rankingUserProfileCanvas, true);
				rankingFriendParames.name.text = friendInfo.userInfo.userName;
				rankingFriendParames.lastLoginDay.text = friendInfo.userInfo.lastLoginTime;
				rankingFriendParames.highScore.text = friendInfo.userRankInfo.score.ToString() + LabelUtils.GetLabel("Ranking_00000009");
				rankingFriendParames.machineName.text = friendInfo.carInfo.name.ToString();
				rankingFriendParames.level.text = friendInfo.carInfo.level.ToString();
				rankingFriendParames.rank.text = friendInfo.userInfo.userLevel.ToString();
				rankingFriendParames.lastWeekRanking.text = friendInfo.userRankInfo.lastWeekOrderNumber.ToString();
				rankingFriendParames.lastWeekPoint.text = friendInfo.userRankInfo.lastWeekScore.ToString() + LabelUtils.GetLabel("Ranking_00000009");
				rankingFriendParames.userIdWindow.text = friendInfo.userInfo.userId.ToString();
				copyUserId = friendInfo.userInfo.userId.ToString();

				rankingFriendParames.charaImage.sprite = RootManageSingleton.Instance().GetRacerSprite(friendInfo.carInfo.racerId, RacerSpriteType.PlayGarageMin);
				rankingFriendParames.machineImage.sprite = RootManageSingleton.Instance().GetCarSprite(friendInfo.carInfo.machineId, "sprite", 7);

				// A last-week orderNumber of 0 is shown as "-", and a last-week score whose text
				// is "0" is shown as "-" followed by the points label.
				if(friendInfo.userRankInfo.lastWeekOrderNumber == 0)
				{
					rankingFriendParames.lastWeekRanking.text = "-";
				}

				if (friendInfo.userRankInfo.lastWeekScore.ToString() == "0")
				{
					rankingFriendParames.lastWeekPoint.text = "-" + LabelUtils.GetLabel("Ranking_00000009");
				}

				rankingFriendParames.userNameLanguage.text = LabelUtils.GetLabel("Ranking_00000002");
				rankingFriendParames.userRankLanguage.text = LabelUtils.GetLabel("Ranking_00000001");
				rankingFriendParames.userHighScoreLanguage.text = LabelUtils.GetLabel("Ranking_00000004");
				rankingFriendParames.lastWeekRankLanguage.text = LabelUtils.GetLabel("Ranking_00000005");
				
				rankingFriendParames.lastWeekPointLanguage.text = LabelUtils.GetLabel("Ranking_00000006");
				rankingFriendParames.userIdLanguage.text = LabelUtils.GetLabel("Ranking_00000003");
				rankingFriendParames.userApplyLanguage.text = LabelUtils.GetLabel("Ranking_00000007");
				rankingFriendParames.userApplyInfoCopy.text = LabelUtils.GetLabel("Ranking_00000008");
				
				// Star1 to Star5 under rarity are each shown when rarity reaches that number, so
				// rarity 3 shows Star1 to Star3.
				for (int i = 1; i <= 5; i++)
				{
					ComponentUtils.SetActiveTransform(rankingFriendParames.rarity.FindChild("Star" + i),friendInfo.carInfo.rarity >= i);
				}

				// The past-score block is shown only for the player's own entry, matched by
				// invitedCodeID, and is hidden for any other non-null id.
				if(friendInfo.userInfo.userId != null && friendInfo.userInfo.userId != HomeManageSingleton.Instance().homeManageModel.profileInfo.invitedCodeID)
				{
					ComponentUtils.SetActiveTransform(rankingFriendParames.pastScore, false);
				}
				else
				{
					ComponentUtils.SetActiveTransform(rankingFriendParames.pastScore, true);
				}
			}
			//世界
			else
			{
				friendInfo = allRankingInfo.worldRankingInfoList.FirstOrDefault(x => x.userInfo.userId == userId);

				ComponentUtils.SetActiveTransform(RootBaseModel.rankingUserProfileCanvas, true);
				rankingWorldParames.name.text = friendInfo.userInfo.userName;
				rankingWorldParames.lastLoginDay.text = friendInfo.userInfo.lastLoginTime;
				rankingWorldParames.highScore.text = friendInfo.userRankInfo.score.ToString() + LabelUtils.GetLabel("Ranking_00000009");
				rankingWorldParames.machineName.text = friendInfo.carInfo.name.ToString();
				rankingWorldParames.level.text = friendInfo.carInfo.level.ToString();
				rankingWorldParames.rank.text = friendInfo.userInfo.userLevel.ToString();
				rankingWorldParames.lastWeekRanking.text = friendInfo.userRankInfo.lastWeekOrderNumber.ToString();
				rankingWorldParames.lastWeekPoint.text = friendInfo.userRankInfo.lastWeekScore.ToString() + LabelUtils.GetLabel("Ranking_00000009");
				rankingWorldParames.userIdWindow.text = friendInfo.userInfo.userId.ToString();
				copyUserId = friendInfo.userInfo.userId.ToString();

				rankingWorldParames.charaImage.sprite = RootManageSingleton.Instance().GetRacerSprite(friendInfo.carInfo.racerId, RacerSpriteType.PlayGarageMin);
				rankingWorldParames.machineImage.sprite = RootManageSingleton.Instance().GetCarSprite(friendInfo.carInfo.machineId, "sprite", 7);

				if(friendInfo.userRankInfo.lastWeekOrderNumber == 0)
				{
					rankingWorldParames.lastWeekRanking.text = "-";
				}

				if (friendInfo.userRankInfo.lastWeekScore.ToString() == "0")
				{
					rankingWorldParames.lastWeekPoint.text = "-" + LabelUtils.GetLabel("Ranking_00000009");
				}

				rankingWorldParames.userNameLanguage.text = LabelUtils.GetLabel("Ranking_00000002");
				rankingWorldParames.userRankLanguage.text = LabelUtils.GetLabel("Ranking_00000001");
				rankingWorldParames.userHighScoreLanguage.text = LabelUtils.GetLabel("Ranking_00000004");
				rankingWorldParames.lastWeekRankLanguage.text = LabelUtils.GetLabel("Ranking_00000005");
				rankingWorldParames.lastWeekPointLanguage.text = LabelUtils.GetLabel("Ranking_00000006");
				
				rankingWorldParames.userIdLanguage.text = LabelUtils.GetLabel("Ranking_00000003");
				rankingWorldParames.userApplyLanguage.text = LabelUtils.GetLabel("Ranking_00000007");
				rankingWorldParames.userApplyInfoCopy.text = LabelUtils.GetLabel("Ranking_00000008");
				
				// Stars are taken from the world panel's rarity group on this world branch.
				// Each star i from 1 to 5 is shown when rarity >= i.
				for (int i = 1; i <= 5; i++)
				{
					ComponentUtils.SetActiveTransform(rankingWorldParames.rarity.FindChild("Star" + i),friendInfo.carInfo.rarity >= i);
				}

				if(friendInfo.userInfo.userId != null && friendInfo.userInfo.userId != HomeManageSingleton.Instance().homeManageModel.profileInfo.invitedCodeID)
				{
					ComponentUtils.SetActiveTransform(rankingWorldParames.pastScore, false);
				}
				else
				{
					ComponentUtils.SetActiveTransform(rankingWorldParames.pastScore, true);
				}
			}
		}

		//コピーボタン
		public void OnClickCopyMyInvitationCode()
		{
			ExportString(copyUserId);
		}

		public static void ExportString(string exportData)
		{
			// Clipboard access goes through JNI. The current activity is read from UnityPlayer,
			// and the clip is built and set on the Android UI thread through runOnUiThread.
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			
			activity.Call("runOnUiThread", new AndroidJavaRunnable(() => { 
				AndroidJavaObject clip = activity.Call<AndroidJavaObject>("getSystemService",new object[]{"clipboard"});//获取系统剪贴板
				AndroidJavaClass ClipData = new AndroidJavaClass("android.content.ClipData");
				AndroidJavaObject newPlainText = ClipData.CallStatic<AndroidJavaObject>("newPlainText","simple text", exportData);
				clip.Call("setPrimaryClip", newPlainText);//将文本内容放到系统剪贴板里。
			}));
		}
		
		//キャラの詳細画面を非アクティブに
		public void OnCloseUserInfoView()
		{
			ComponentUtils.SetActiveTransform(RootBaseModel.rankingUserProfileCanvas, false);
		}

		//ワールドランキングで自分情報を検索する
		public void OnSelfRankingInfoView()
		{
			selfClick = true;
			
			//機械から初回通信する
			//自分情報が100位の中にいる場合、位置までランキング画面
			//自分情報を残らず表示
			//既に表示されている場合は何もない
			
			//自分が100位にいる
			if(SelfOrderPos != 0 && SelfOrderPos <= 100 && rankingSelfInfo.userRankInfo.score != "0")
			{
				selfClick = false;
				RectTransform rectTrans = rankingworldParent.FindChild("WorldScrollRect").GetComponent<RectTransform>();
				rectTrans.anchoredPosition = new Vector2(0, (SelfOrderPos - 1) * 166.35f);
			}
			else if(SelfOrderPos == 0)
			{
				Debug.Log("There is not SelfInfo");
			}
			else
			{
				selfClick = false;
				InitRanking100OverView();
			}
		}
		
		//ワールドランキング100位以下
		public void InitRanking100OverView()
		{
			// The panel is filled from rankingSelfInfo, which is set only once the world coroutine
			// has found the player's entry.
			ComponentUtils.SetActiveTransform(rankingWorldParames.rank100OverProfile, true);
			rankingWorldParames.overNowCharaImage.sprite = RootManageSingleton.Instance().GetRacerSprite(rankingSelfInfo.carInfo.racerId, RacerSpriteType.PlayGarageMin);
			rankingWorldParames.overNowScore.text = rankingSelfInfo.userRankInfo.score.ToString() + LabelUtils.GetLabel("Ranking_00000009");
			rankingWorldParames.overNowUserName.text = rankingSelfInfo.userInfo.userName;
			rankingWorldParames.overNowUserRank.text = rankingSelfInfo.userInfo.userLevel.ToString();
			rankingWorldParames.overNowRankingLanguage.text = LabelUtils.GetLabel("Ranking_00000010");
			rankingWorldParames.overNowScoreLanguage.text = LabelUtils.GetLabel("Ranking_00000011");
			rankingWorldParames.overNowUserNameLanguage.text = LabelUtils.GetLabel("Ranking_00000002");
			rankingWorldParames.overNowUserRankLanguage.text = LabelUtils.GetLabel("Ranking_00000001");
			rankingWorldParames.overNowRanking.text = LabelUtils.GetLabel("Ranking_00000015");
		}
		
		//ワールドランキング100位以下表示を非アクティブに
		public void OnCloseRanking100OverView()
		{
			ComponentUtils.SetActiveTransform(rankingWorldParames.rank100OverProfile, false);
		}
	}
}
