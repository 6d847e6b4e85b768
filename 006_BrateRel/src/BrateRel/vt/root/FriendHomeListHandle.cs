/*
 * Drives one row of the home friend list, including a live countdown for a friend whose vitality
 * flag is 0. InitFriendListParams fills the row and stores the friend's last send time and the
 * server's current time. It shows the countdown widgets only when vitalityOnflag is 0.
 * OnSetnotActiveFlag is then called repeatedly with an elapsed time and refreshes the text until
 * DateTimeUtils returns "0", when both widgets are hidden. The click handlers forward the stored
 * userId to HomeView.
 */
using BrateRel.vt.root;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	public class FriendHomeListHandle : MonoBehaviour
	{
		public string userId;
		public UserProfile userViewType;
		private Text name;
		private Text highScore;
		private Text lastLoginDay;
		private Image icon;
		private Text activeTime;
		private Transform activeFlagTime;
		private Transform notActiveFlag;
		private Transform notActiveTime;
		/// <summary>
		/// Both times are captured once at init and stay fixed; only the elapsedTime argument moves
		/// the countdown forward.
		/// </summary>
		private string oldSendDateTime;
		private string oldServerTime;

		private void Awake()
		{
			if (icon == null)
			{
				icon = transform.FindChild("Window/UserAvater").GetComponent<Image>();
			}

			if (name == null)
			{
				name = transform.FindChild("Window/Name").GetComponent<Text>();
			}

			if (lastLoginDay == null)
			{
				lastLoginDay = transform.FindChild("Window/Detail/Time/Text").GetComponent<Text>();
			}

			if (highScore == null)
			{
				highScore = transform.FindChild("Window/Score").GetComponent<Text>();
			}

			if (activeTime == null)
			{
				activeTime = transform.FindChild("Window/Detail/Flag/Time/Text").GetComponent<Text>();
			}

			if (notActiveFlag == null)
			{
				notActiveFlag = transform.FindChild("Window/Detail/Flag/NotButton");
			}

			if (notActiveTime == null)
			{
				notActiveTime = transform.FindChild("Window/Detail/Flag/Time");
			}
		}

		/// <summary>
		/// Friend情報を渡す
		/// </summary>
		public void InitFriendListParams(FriendShowModel friendInfo)
		{
			icon.sprite = RootManageSingleton.Instance().GetRacerSprite(friendInfo.carInfo.deckMachine.racerId, RacerSpriteType.PlayGarageMin);
			userId = friendInfo.userInfo.userId;
			name.text = friendInfo.userInfo.userName;
			// Appends "Pt" to the score, so a runMaxScore of "1200" is shown as "1200Pt".
			highScore.text = new StringBuilder(friendInfo.userInfo.runMaxScore).Append("Pt").ToString();
			lastLoginDay.text = friendInfo.userInfo.lastLoginTime;
			// Fixed to fromHomeView so that OnUserInfoView tells HomeView the profile was opened
			// from this list.
			userViewType = UserProfile.fromHomeView;

			oldSendDateTime = friendInfo.userInfo.lastSendVitalityTime;
			oldServerTime = HomeManageSingleton.Instance().homeManageModel.friendShowInfo.nowServerTime;
			// A flag of 0 shows the countdown; any other value hides both the flag and its time
			// text.
			ComponentUtils.SetActiveTransform(notActiveFlag, friendInfo.userInfo.vitalityOnflag == 0);
			ComponentUtils.SetActiveTransform(notActiveTime, friendInfo.userInfo.vitalityOnflag == 0);
		}

		/// <summary>
		/// 通知受け取っていない場合経過時間動的表示
		/// </summary>
		public void OnSetnotActiveFlag(int elapsedTime)
		{
			// Once the flag is hidden, later calls do nothing, so a row that reached "0" shows no
			// countdown again until InitFriendListParams runs.
			if (notActiveFlag.gameObject.activeSelf)
			{
				string countdownTime = DateTimeUtils.TargetTimeCount(oldSendDateTime, oldServerTime, elapsedTime, 2);
				// The string "0" is the only signal that no time remains; any other result is
				// shown as is.
				if (countdownTime == "0")
				{
					ComponentUtils.SetActiveTransform(notActiveFlag, false);
					ComponentUtils.SetActiveTransform(notActiveTime, false);
				}
				else
				{
					activeTime.text = countdownTime;
				}
			}
		}

		/// <summary>
		/// Friendに通知を送る
		/// </summary>
		public void OnGiveOneFriendVitality()
		{
			GameObject.Find("HomeContextRoot").transform.FindChild("HomeView").GetComponent<HomeView>().OnGiveOneFriendVitality(userId);
		}

		/// <summary>
		/// Friend情報を画面へ
		/// </summary>
		public void OnUserInfoView()
		{
			GameObject.Find("HomeContextRoot").transform.FindChild("HomeView").GetComponent<HomeView>().OnListUserInfoView(userId, userViewType);
		}
	} // class FriendHomeListHandle
}
