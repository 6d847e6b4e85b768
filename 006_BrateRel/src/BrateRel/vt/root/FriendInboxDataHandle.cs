/*
 * Fills one row of the incoming friend-request list and forwards approve, deny and profile clicks.
 * Awake finds the widgets and puts localized labels on the two buttons. InitInboxFriendParams
 * stores the applicant's userId, and each click handler passes it to the HomeFriendView on the
 * "HomeView" object.
 */
using BrateRel.vt.root;
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	public class FriendInboxDataHandle : MonoBehaviour
	{
		public string userId;
		private Text name;
		private Text Date;
		private Image icon;
		private Text okButtonName;
		private Text ngButtonName;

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

			if (Date == null)
			{
				Date = transform.FindChild("Window/RecentlyLoginDay").GetComponent<Text>();
			}

			if (okButtonName == null)
			{
				okButtonName = transform.FindChild("Window/ApprovalButton/Text").GetComponent<Text>();
			}

			if (ngButtonName == null)
			{
				ngButtonName = transform.FindChild("Window/DenialButton/Text").GetComponent<Text>();
			}
			// Runs during Awake so the buttons have captions before any request data arrives. It
			// must come after the lookups above, because it writes to okButtonName and
			// ngButtonName.
			FriendInboxDataLanguageProcessing();
		}

		/// <summary>
		/// Friend申請承認デ－タ多言語の処理
		/// </summary>
		public void FriendInboxDataLanguageProcessing()
		{
			okButtonName.text = LabelUtils.GetLabel("Friend_00000028");
			ngButtonName.text = LabelUtils.GetLabel("Friend_00000029");
		}

		/// <summary>
		/// Friend情報を渡す
		/// </summary>
		public void InitInboxFriendParams(FriendShowModel friendModel)
		{
			userId = friendModel.userInfo.userId;
			icon.sprite = RootManageSingleton.Instance().GetRacerSprite(friendModel.carInfo.deckMachine.racerId, RacerSpriteType.HomeResultMax);
			name.text = friendModel.userInfo.userName;
			// Shows the time the request was made (applyTime), whatever the widget path suggests.
			Date.text = friendModel.userInfo.applyTime;
		}

		/// <summary>
		/// OKボタンをクリックする
		/// </summary>
		public void OnClickOkButton()
		{
			// Sends the answer as a string: OK sends "1", and OnClickNgButton sends "0" for the
			// same userId.
			GameObject.Find("HomeContextRoot").transform.FindChild("HomeView").GetComponent<HomeFriendView>().OnGetFriendButtonClick(userId, "1");
		}

		/// <summary>
		/// NGボタンをクリックする
		/// </summary>
		public void OnClickNgButton()
		{
			GameObject.Find("HomeContextRoot").transform.FindChild("HomeView").GetComponent<HomeFriendView>().OnGetFriendButtonClick(userId, "0");
		}

		/// <summary>
		/// Friend情報を画面へ
		/// </summary>
		public void onClickViewUserInfo()
		{
			GameObject.Find("HomeContextRoot").transform.FindChild("HomeView").GetComponent<HomeFriendView>().OnGetFriendInfoButtonClick(userId);
		}
	} // class FriendInboxDataHandle
}
