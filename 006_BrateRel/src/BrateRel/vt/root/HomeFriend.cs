/*
 * Builds the home screen's friend UI: the friend area panel, the scrolling friend list, and the
 * search and request windows. Each panel shows the player's invited code ID and a friend count
 * written as "count/15" followed by a label. initFriendAreaView caches the scroll rect, which
 * homeViewFirendInitData needs. That method rebuilds the list from prefabs, schedules a repeating
 * flag reset on the rows, and then refreshes the list header. initFriendSearchView caches the Text
 * references that LanguageProcessing writes to.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;


namespace BrateRel.vt.root
{
	/// <summary>
	/// Home friend.
	/// </summary>
	public class HomeFriend : HomeViewBase
	{
        /// <summary>
        /// The scroll content's RectTransform, whose height is resized to fit the friend rows.
        /// </summary>
        protected RectTransform rectTrans;
		/// <summary>
		/// The contextRect.
		/// </summary>
		protected Transform FriendScrollRect;
		/// <summary>
		/// The user number.
		/// </summary>
		protected Text UserNumber;
		/// <summary>
		/// The user I.
		/// </summary>
		protected Text UserID;
		/// <summary>
		/// The firend search key.
		/// </summary>
		protected Text FriendsearchKey;
        /// <summary>
        /// Search button text and the text above the search input, both set from labels by
        /// LanguageProcessing.
        /// </summary>
        protected Text FriendSearchButton;
        protected Text FriendInputsearchKey;
		/// <summary>
		/// The firend search my user I.
		/// </summary>
		protected Transform FriendSearchMyUserId;
		/// <summary>
		/// The firend search number window.
		/// </summary>
		protected Transform FriendSearchNumWindow;
		/// <summary>
		/// The firend search window.
		/// </summary>
		protected Transform FriendSearchWindow;
		/// <summary>
		/// The firend request my user I.
		/// </summary>
		protected Transform FriendRequestMyUserId;
		/// <summary>
		/// The firend request number window.
		/// </summary>
		protected Transform FriendRequestNumWindow;
		
		/// <summary>
		/// Inits the firend area view.
		/// </summary>
		public void initFriendAreaView()
		{
			var friendShowInfo = HomeManageSingleton.Instance().homeManageModel.friendShowInfo;
			var AreaContent = RootBaseModel.homeUiCanvas.FindChild("MapAreaOffset/MapAreaOffset/FriendArea");
			var ContentsWindow = RootBaseModel.FriendListCanvas.FindChild("Offset/Background/Center/FriendListWindow");

			UserID = AreaContent.FindChild("Contents/Top/myUserID/Window/Text").GetComponent<Text>();
			UserNumber = AreaContent.FindChild("Contents/Top/myFriendNumber/Window/Text").GetComponent<Text>();
			UserID.text = HomeManageSingleton.Instance().homeManageModel.profileInfo.invitedCodeID;
			// With 7 friends this reads "7/15" followed by the text of label Friend_00000001.
			UserNumber.text = new StringBuilder(friendShowInfo.friendList.Count.ToString())
					.Append("/")
					.Append(15.ToString())
					.Append(LabelUtils.GetLabel("Friend_00000001")).ToString();

		    FriendScrollRect = ContentsWindow.FindChild("Window/ScrollRect");
            // Caches the content RectTransform, which homeViewFirendInitData and
            // ResetFriendActiveFlag use, so this method must run before either of them.
            rectTrans = FriendScrollRect.GetComponent<RectTransform>();
		}
		
        public void homeViewFirendInitData()
        {
            foreach (Transform child in FriendScrollRect)
            {
                // Old rows are destroyed before the list is rebuilt; Unity's Object.Destroy takes
                // effect at the end of the frame, so removing them while iterating the children
                // does not disturb the loop.
                Object.Destroy(child.gameObject);
            }

            FriendViewInfo friendInfo = HomeManageSingleton.Instance().homeManageModel.friendShowInfo;

            GameObject itemObj = null;

            if (friendInfo != null && friendInfo.friendList != null) {
                for (int i = 0; i < friendInfo.friendList.Count; i++)
                {
                    // One FriendUserData prefab is loaded from Resources per friend; passing false
                    // to SetParent keeps the prefab's local layout under the content.
                    itemObj = Instantiate(Resources.Load(new StringBuilder("Prefabs/Friend/")
                        .Append("FriendUserData").ToString())) as GameObject;
                    itemObj.transform.SetParent(rectTrans, false);
            
                    itemObj.GetComponent<FriendHomeListHandle>().InitFriendListParams(friendInfo.friendList[i]);
                }

                // The height allows one row slot more than the friend count, at 110 units each; 4
                // friends give 550, and a null info or list gives a single 110 slot.
                rectTrans.sizeDelta = new Vector2(rectTrans.sizeDelta.x, (friendInfo.friendList.Count + 1) * 110.0f);
            } else {
                rectTrans.sizeDelta = new Vector2(rectTrans.sizeDelta.x, 110.0f);
            }

            // Puts the content back at its origin so a rebuilt list starts at the top.
            rectTrans.anchoredPosition = new Vector2(0, 0);

            // Any earlier schedule is cancelled first, so repeated rebuilds do not stack timers;
            // the reset runs after 1 second and then every 30 seconds.
            if (IsInvoking("ResetFriendActiveFlag"))
            {
                CancelInvoke("ResetFriendActiveFlag");
            }
            InvokeRepeating("ResetFriendActiveFlag", 1f, 30f);
            
            // Refreshes the list window's ID and count after the rows are rebuilt.
            initFriendListView();
        }

        public void ResetFriendActiveFlag()
        {
            foreach (Transform child in FriendScrollRect)
            {
                // Every row except one named UserSelf must carry a FriendHomeListHandle; each
                // receives OnSetnotActiveFlag(30), matching the 30-second repeat interval.
                if (child.name != "UserSelf")
                {
                    child.GetComponent<FriendHomeListHandle>().OnSetnotActiveFlag(30);
                }
            }
        }

        
        /// <summary>
        /// Inits the firend list  view.
        /// </summary>
        public void initFriendListView()
        {
            FriendViewInfo friendShowInfo = HomeManageSingleton.Instance().homeManageModel.friendShowInfo;
            Transform MyUserIdWindow = RootBaseModel.FriendListCanvas.FindChild("Offset/Background/Center/MyUserIdWindow");
            MyUserIdWindow.FindChild("Pram").GetComponent<Text>().text
                = HomeManageSingleton.Instance().homeManageModel.profileInfo.invitedCodeID;
            Transform myFriendNumber = RootBaseModel.FriendListCanvas.FindChild("Offset/Background/Center/FriendNumWindow");
            myFriendNumber.FindChild("Pram").GetComponent<Text>().text 
                = new StringBuilder(friendShowInfo.friendList.Count.ToString())
                    .Append("/")
                    .Append(15.ToString())
                    .Append(LabelUtils.GetLabel("Friend_00000001")).ToString();
        }
        
        /// <summary>
        /// Inits the firend search view.
        /// </summary>
        public void initFriendSearchView()
        {
            FriendViewInfo friendShowInfo = HomeManageSingleton.Instance().homeManageModel.friendShowInfo;
            FriendSearchMyUserId = RootBaseModel.FriendSearchBeforeCanvas.FindChild("Offset/Background/Center/MyUserIdWindow");
            FriendSearchMyUserId.FindChild("Pram").GetComponent<Text>().text
                = HomeManageSingleton.Instance().homeManageModel.profileInfo.invitedCodeID;
            FriendSearchNumWindow = RootBaseModel.FriendSearchBeforeCanvas.FindChild("Offset/Background/Center/FriendNumWindow");
            FriendSearchNumWindow.FindChild("Pram").GetComponent<Text>().text 
                = new StringBuilder(friendShowInfo.friendList.Count.ToString())
                    .Append("/")
                    .Append(15.ToString())
                    .Append(LabelUtils.GetLabel("Friend_00000001")).ToString();
            // These references are kept in fields so LanguageProcessing can set their texts again
            // after this method has run.
            FriendsearchKey = RootBaseModel.FriendSearchBeforeCanvas.FindChild("Offset/Background/Center/FriendSearchWindow/InputField/Text").GetComponent<Text>();
            FriendInputsearchKey = RootBaseModel.FriendSearchBeforeCanvas.FindChild("Offset/Background/Center/FriendSearchWindow/Text").GetComponent<Text>();
            FriendSearchButton = RootBaseModel.FriendSearchBeforeCanvas.FindChild("Offset/Background/Bottom/SearchButton/Text").GetComponent<Text>();
            LanguageProcessing();
        }
        public void LanguageProcessing()
        {
            // Fails on null fields if called before initFriendSearchView has cached the texts.
            FriendSearchButton.text = LabelUtils.GetLabel("Friend_00000007");
            FriendInputsearchKey.text = LabelUtils.GetLabel("Friend_00000008");
        }
        /// <summary>
        /// Inits the firend request view.
        /// </summary>
        public void initFriendRequestView()
        {
            FriendViewInfo friendShowInfo = HomeManageSingleton.Instance().homeManageModel.friendShowInfo;
            FriendRequestMyUserId = RootBaseModel.FriendRequestCanvas.FindChild("Offset/Background/Center/MyUserIdWindow");
            FriendRequestMyUserId.FindChild("Pram").GetComponent<Text>().text
                = HomeManageSingleton.Instance().homeManageModel.profileInfo.invitedCodeID;
            FriendRequestNumWindow = RootBaseModel.FriendRequestCanvas.FindChild("Offset/Background/Center/FriendNumWindow");
            // Same "count/15" text as the other friend windows, here in the request window.
            FriendRequestNumWindow.FindChild("Pram").GetComponent<Text>().text = 
                new StringBuilder(friendShowInfo.friendList.Count.ToString())
                    .Append("/")
                    .Append(15.ToString())
                    .Append(LabelUtils.GetLabel("Friend_00000001")).ToString();
        }
	}
}
