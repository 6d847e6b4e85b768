using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	/// <summary>
	/// The home screen (on HomeContextRoot/HomeView, with the other home views): currencies, the
	/// car, the friend area, the login bonus, the day's notice and the review prompt, and the
	/// buttons that lead to the garage, shop, ranking, inbox, friends and missions.
	/// After entering home the screens follow each other: login bonus (when the server says it is
	/// the first login of the day) and its popups, then the notice, then the review prompt.
	/// </summary>
	public class HomeView : HomeCar
	{
		/// <summary>
		/// Who opened the news posting; closing the home's own notice leads to the review prompt.
		/// </summary>
		protected JumpToNews newsFrom = JumpToNews.Home;

		/// <summary>
		/// The social (Ralbenor) login state the server sent; 1 is logged in.
		/// </summary>
		protected int ralbenorLoginStatus;

		public void init()
		{
			// A new home screen has no request running (a race start left the flag set).
			DbRequestIng = false;
			RootBaseModel.HomeCommenCanvas();
			bonusMenu = new BonusMenu();
			sevenDayBonusPopUp = new BonusPopUp();
			irregularBonusPopUp = new BonusPopUp();
			FindHomeParameters();
			LoginBonusInit();
			initHomeCar();
			initFriendAreaView();
		}

		public void unInit()
		{
			CancelInvoke();
			if (isNewsOpen)
			{
				MonoSingleton<UniWebUtils>.Instance.CloseWebView();
			}
		}

		/// <summary>
		/// Shows the social login mark when the user is logged in to Ralbenor.
		/// </summary>
		public void RalbenorLoginData(RalbenorLoginInfo info)
		{
			ralbenorLoginStatus = info == null ? 0 : info.loginStatus;
			ComponentUtils.SetActiveTransform(RootBaseModel.homeUiCanvas.FindChild("HomeOffset/RalbenorMark"), ralbenorLoginStatus == (int)RalbenorLoginStatus.Login);
		}

		/// <summary>
		/// Fills the home screen from the home model: currencies, the car and the friend list.
		/// </summary>
		public void InitHomeViewData()
		{
			setCurrencyInfo(HomeManageSingleton.Instance().homeManageModel.profileInfo);
			setCarViewParames();
			homeViewFirendInitData();
		}

		/// <summary>
		/// The first login of the day (loginFlag 1) shows the login bonus; otherwise the notice
		/// comes at once.
		/// </summary>
		public void InitLoginBonusData(int loginFlag, LoginBonusModel loginBonus, List<NoticeInfo> noticeInfos)
		{
			noticeInfoList = noticeInfos;
			if (loginFlag == 1 && loginBonus != null)
			{
				LoginBonusDisplay(loginBonus);
			}
			else
			{
				NoticInfoDisplay(noticeInfos);
			}
		}

		/// <summary>
		/// Login bonus close button: the seventh-day or campaign popup comes next when there is
		/// one, else the notice.
		/// </summary>
		public void OnLoginBonusClose()
		{
			dispatcher.Dispatch("PlaySE", "SE047");
			ComponentUtils.SetActiveTransform(bonusMenu.bonusMenuPanel, false);
			if (isSevenDayBonus)
			{
				isSevenDayBonus = false;
				ComponentUtils.SetActiveTransform(sevenDayBonusPopUp.bonusPopUpPanel, true);
				return;
			}
			if (isIrregularBonus)
			{
				isIrregularBonus = false;
				ComponentUtils.SetActiveTransform(irregularBonusPopUp.bonusPopUpPanel, true);
				return;
			}
			EndLoginBonus();
		}

		/// <summary>
		/// Close button of the seventh-day and campaign popups.
		/// </summary>
		public void OnBonusPopUpClose()
		{
			dispatcher.Dispatch("PlaySE", "SE047");
			ComponentUtils.SetActiveTransform(sevenDayBonusPopUp.bonusPopUpPanel, false);
			if (isIrregularBonus)
			{
				isIrregularBonus = false;
				ComponentUtils.SetActiveTransform(irregularBonusPopUp.bonusPopUpPanel, true);
				return;
			}
			ComponentUtils.SetActiveTransform(irregularBonusPopUp.bonusPopUpPanel, false);
			EndLoginBonus();
		}

		private void EndLoginBonus()
		{
			isCampaignBonus = false;
			ComponentUtils.SetActiveTransform(RootBaseModel.loginBonusCanvas, false);
			// The calendar panel is ready again for the next display.
			ComponentUtils.SetActiveTransform(bonusMenu.bonusMenuPanel, true);
			RootBaseModel.homeUiCanvas.GetComponent<GraphicRaycaster>().enabled = true;
			NoticInfoDisplay(noticeInfoList);
		}

		/// <summary>
		/// News list button: opens the first notice's posting.
		/// </summary>
		public void OnNewsListButton()
		{
			OpenNewsPostingForOther(JumpToNews.Home);
		}

		/// <summary>
		/// Another screen (option, campaign) opens the news posting.
		/// </summary>
		public void OpenNewsPostingForOther(JumpToNews from)
		{
			newsFrom = from;
			newsOpenUrl = noticeInfoList != null && noticeInfoList.Count > 0 ? noticeInfoList[0].url : string.Empty;
			OpenNewsPosting(from == JumpToNews.Home);
		}

		/// <summary>
		/// News close button: the home's own notice hands over to the review prompt.
		/// </summary>
		public void OnNewsClose()
		{
			dispatcher.Dispatch("PlaySE", "SE047");
			CloseNewsPosting();
			if (newsFrom == JumpToNews.Home)
			{
				ReivewDisplay();
			}
			newsFrom = JumpToNews.Home;
		}

		/// <summary>
		/// Shows the review prompt when the server asks for it (profile reviewFlag 1).
		/// </summary>
		public void ReivewDisplay()
		{
			ProfileInfo profile = HomeManageSingleton.Instance().homeManageModel.profileInfo;
			if (profile == null || profile.reviewFlag != 1)
			{
				return;
			}
			RootBaseModel.homeUiCanvas.GetComponent<GraphicRaycaster>().enabled = false;
			ComponentUtils.SetActiveTransform(homeParameters.reviewPopUp, true);
		}

		/// <summary>
		/// Review prompt buttons: the flag the button carries goes to the server (0 reviewed or
		/// never, 1 ask again later).
		/// </summary>
		public void OnReviewButton(int reviewFlag)
		{
			dispatcher.Dispatch("PlaySE", "SE047");
			ComponentUtils.SetActiveTransform(homeParameters.reviewPopUp, false);
			RootBaseModel.homeUiCanvas.GetComponent<GraphicRaycaster>().enabled = true;
			HomeManageSingleton.Instance().homeManageModel.profileInfo.reviewFlag = reviewFlag;
			dispatcher.Dispatch(HomeViewMediaEvent.SetReview, reviewFlag);
		}

		/// <summary>
		/// The header's currencies and user from the profile; vitality's recovery time as mm:ss.
		/// </summary>
		public void setCurrencyInfo(ProfileInfo profile)
		{
			if (profile == null)
			{
				return;
			}
			homeParameters.starText.text = profile.userStar.ToString();
			homeParameters.goldText.text = profile.userGold.ToString();
			homeParameters.vitalityText.text = profile.vitality.ToString();
			homeParameters.vitalityTimeText.text = DateTimeUtils.GetRemainTime(profile.remainingTime);
			homeParameters.levelText.text = profile.userLevel.ToString();
			homeParameters.userNameText.text = profile.userName;
			GetComponent<HomeInboxView>().SetMailCount(profile.mailCount);
		}

		public void BcakHomeFromGacha()
		{
			setCurrencyInfo(HomeManageSingleton.Instance().homeManageModel.profileInfo);
			SetHomeActive();
		}

		public void BcakHomeFromShop()
		{
			setCurrencyInfo(HomeManageSingleton.Instance().homeManageModel.profileInfo);
			SetHomeActive();
		}

		/// <summary>
		/// Back from the garage the deck may have changed, so the car is shown again.
		/// </summary>
		public void BcakHomeFromGarage(HomeSceneEvent from)
		{
			setCurrencyInfo(HomeManageSingleton.Instance().homeManageModel.profileInfo);
			initHomeCar();
			setCarViewParames();
			SetHomeActive();
		}

		/// <summary>
		/// The friend list came back: the friend area is rebuilt and the list canvas shown.
		/// </summary>
		public void OnFriendStartShow()
		{
			homeViewFirendInitData();
			RootBaseModel.homeUiCanvas.GetComponent<GraphicRaycaster>().enabled = false;
			ComponentUtils.SetActiveTransform(RootBaseModel.FriendListCanvas, true);
		}

		/// <summary>
		/// An event result entry opens the event's course on the map area.
		/// </summary>
		public void OpenEventResultDetail(EventInfo eventInfo)
		{
			GetComponent<HomeMapAreaView>().DetailEventSelectView(eventInfo);
		}

		/// <summary>
		/// A friend entry's profile button: the user and the list it came from go to the friend
		/// command, which answers with the user's profile.
		/// </summary>
		public void OnListUserInfoView(string userId, UserProfile from)
		{
			dispatcher.Dispatch("PlaySE", "SE047");
			HomeManageSingleton.Instance().friendUpdateParam.userId = userId;
			HomeManageSingleton.Instance().friendUpdateParam.userType = from;
			dispatcher.Dispatch(HomeViewMediaEvent.UserInfoView);
		}

		/// <summary>
		/// A friend entry's vitality button sends one friend vitality.
		/// </summary>
		public void OnGiveOneFriendVitality(string userId)
		{
			if (DbRequestIng)
			{
				return;
			}
			dispatcher.Dispatch("PlaySE", "SE047");
			HomeManageSingleton.Instance().friendUpdateParam.userId = userId;
			dispatcher.Dispatch(HomeViewMediaEvent.GetUserFriend, HomeFriendType.GiveOneFriendVitality);
		}

		/// <summary>
		/// The friend list's search button: the search window with the own id and friend count.
		/// </summary>
		public void OnFriendSearchOpen()
		{
			dispatcher.Dispatch("PlaySE", "SE047");
			initFriendSearchView();
			ComponentUtils.SetActiveTransform(RootBaseModel.FriendSearchBeforeCanvas, true);
		}

		/// <summary>
		/// The search window's search button: the key typed (an id or a name) goes to the friend
		/// command; an empty key sends nothing.
		/// </summary>
		public void OnFriendSearch()
		{
			string key = FriendsearchKey == null ? string.Empty : FriendsearchKey.text.Trim();
			if (DbRequestIng || key.Length == 0)
			{
				return;
			}
			dispatcher.Dispatch("PlaySE", "SE047");
			ComponentUtils.SetActiveTransform(RootBaseModel.FriendSearchBeforeCanvas, false);
			HomeManageSingleton.Instance().friendUpdateParam.findKey = key;
			dispatcher.Dispatch(HomeViewMediaEvent.GetUserFriend, HomeFriendType.FriendFind);
		}

		/// <summary>
		/// The friend list's give-all button sends vitality to every friend.
		/// </summary>
		public void OnGiveMoreFriendVitality()
		{
			if (DbRequestIng)
			{
				return;
			}
			dispatcher.Dispatch("PlaySE", "SE047");
			dispatcher.Dispatch(HomeViewMediaEvent.GetUserFriend, HomeFriendType.GiveMoreFriendVitality);
		}

		/// <summary>
		/// The own id in the friend area opens the own profile (where the name is changed).
		/// </summary>
		public void OnSelfInfoButton()
		{
			OnListUserInfoView(HomeManageSingleton.Instance().homeManageModel.profileInfo.invitedCodeID, UserProfile.fromSelfInfo);
		}

		// Buttons of the home screen.
		public void OnGarageButton()
		{
			if (!DbRequestIng)
			{
				dispatcher.Dispatch(HomeViewMediaEvent.LoadGarage);
			}
		}

		public void OnShopButton()
		{
			if (!DbRequestIng)
			{
				// The shop opens on its star tab.
				HomeManageSingleton.Instance().shopConfirmParam.firstShopChangeType = 1;
				dispatcher.Dispatch("LoadHomeShop", HomeSceneEvent.LoadShopScene);
			}
		}

		public void OnRankingButton()
		{
			if (!DbRequestIng)
			{
				dispatcher.Dispatch(HomeViewMediaEvent.GetRanking);
			}
		}

		public void OnPresentButton()
		{
			if (!DbRequestIng)
			{
				dispatcher.Dispatch(HomeViewMediaEvent.GetPresentInfo);
			}
		}

		public void OnFriendButton()
		{
			if (!DbRequestIng)
			{
				dispatcher.Dispatch(HomeViewMediaEvent.GetFriendInfo);
			}
		}

		public void OnFriendApplyButton()
		{
			if (!DbRequestIng)
			{
				ComponentUtils.SetActiveTransform(RootBaseModel.friendMainCanvas, true);
				dispatcher.Dispatch(HomeViewMediaEvent.GetFriendApply);
			}
		}

		public void OnMissionButton()
		{
			if (!DbRequestIng)
			{
				dispatcher.Dispatch(GarageViewMediaEvent.GarageMissionView);
			}
		}

		/// <summary>
		/// True while a time-limited gacha runs: its end time has not passed by the server's time.
		/// </summary>
		public static bool GachaHomeTimeCalculate()
		{
			HomeManageModel model = HomeManageSingleton.Instance().homeManageModel;
			if (model.gachaModel == null || model.gachaModel.limitGachaInfo == null || model.gachaModel.limitGachaInfo.limitGachaStatus == 0)
			{
				return false;
			}
			DateTime end;
			DateTime now;
			if (!DateTime.TryParse(model.gachaModel.limitGachaInfo.limitEndTime, out end)
				|| model.profileInfo == null || !DateTime.TryParse(model.profileInfo.nowServerTime, out now))
			{
				return false;
			}
			return now < end;
		}
	}
}
