/*
 * Fills one row of a friend-search result list and sends its two actions to the home screen. Awake
 * finds the row's child widgets by hierarchy path and sets the button caption.
 * InitFriendListParams must run after Awake, because it writes to those widgets. It also copies
 * the friend's id and name into fields. The click handlers later pass those fields on, one to open
 * the profile view and the other to send a friend request.
 */
using BrateRel.vt.root;
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	public class FriendFindDataHandle : MonoBehaviour
	{
		private Image icon;
		private Text name;
		private Text highScore;
		private Text lastLoginDay;
		/// <summary>
		/// Stays empty until InitFriendListParams runs, so a click before then forwards an empty id
		/// and name.
		/// </summary>
		private string userId = string.Empty;
		private string userName = string.Empty;

		private void Awake()
		{
			if (icon == null)
			{
				icon = transform.FindChild("Window/Icon/Image").GetComponent<Image>();
			}

			if (name == null)
			{
				name = transform.FindChild("Window/UserInfo/Name").GetComponent<Text>();
			}

			if (highScore == null)
			{
				highScore = transform.FindChild("Window/UserInfo/HIghScore").GetComponent<Text>();
			}

			if (lastLoginDay == null)
			{
				lastLoginDay = transform.FindChild("Window/LastLoginDay/Text").GetComponent<Text>();
			}
			transform.FindChild("Button/Button/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Friend_00000024");
		}

		/// <summary>
		/// Friend情報を渡す
		/// </summary>
		public void InitFriendListParams(FriendShowModel friendInfo)
		{
			// Uses the large HomeResultMax racer image, where the home friend list row uses the
			// small PlayGarageMin one.
			icon.sprite = RootManageSingleton.Instance().GetRacerSprite(friendInfo.carInfo.deckMachine.racerId, RacerSpriteType.HomeResultMax);
			userId = friendInfo.userInfo.userId;
			userName = friendInfo.userInfo.userName;
			name.text = friendInfo.userInfo.userName;
			highScore.text = friendInfo.userInfo.runMaxScore;
			lastLoginDay.text = friendInfo.userInfo.lastLoginTime;
		}

		/// <summary>
		/// Friend情報を画面へ
		/// </summary>
		public void OnFriendInfoView()
		{
			// Finds the home root by name on each click, so an object named "HomeContextRoot" with
			// a "HomeView" child must exist when the button is pressed.
			GameObject.Find("HomeContextRoot").transform.FindChild("HomeView").GetComponent<HomeView>().OnListUserInfoView(userId, UserProfile.fromHomeFind);
		}

		/// <summary>
		/// Friendに申請
		/// </summary>
		public void OnFriendApplyView()
		{
			// Sends both id and name, the name coming from the same FriendShowModel as the id.
			GameObject.Find("HomeContextRoot").transform.FindChild("HomeView").GetComponent<HomeFriendView>().OnApplyFriend(userId, userName);
		}
	} // class FriendFindDataHandle
}
