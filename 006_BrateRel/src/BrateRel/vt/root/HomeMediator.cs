/*
 * Connects the home screen view and the home service to the shared event dispatcher. On
 * registration it initializes the view and subscribes to view, service and dispatcher events; on
 * removal it unsubscribes and then tears the view down. View events are mostly re-dispatched as
 * command events on the mediator's dispatcher, often after a voice or SE dispatch. Service events
 * push model data or return states into the view, and GAME_HOME_UPDATE refreshes currency and car
 * rotation.
 */
namespace BrateRel.vt.root
{
	using vt.root;
	using UnityEngine;
	using strange.extensions.mediation.impl;
	using strange.extensions.dispatcher.eventdispatcher.api;

	public class HomeMediator : EventMediator
	{
		/// <summary>
		/// Both injected properties are filled before OnRegister runs, which dereferences them at
		/// once.
		/// </summary>
		[Inject]
		public HomeView homeView { get; set; }

		[Inject]
		public IHomeService service { get; set; }


		/** サービスのイベントを受ける */
		public override void OnRegister()
		{
			// The view is initialized before any listener is attached, so no view or service event
			// can reach a handler before init has run.
			homeView.init();
			// Listen to events coming from the View
			UpdateListeners(true);
		}
		
		/** サービスのイベントを解除する */
		public override void OnRemove()
		{
			// Listeners are detached before unInit, reversing the register order, so no handler
			// runs against a view that has already been torn down.
			UpdateListeners(false);
			homeView.unInit();
		}

		/** ビューとサービスのイベントリスナー登録及び解除 */
		private void UpdateListeners(bool value)
		{
			/** アップデート **/
			dispatcher.UpdateListener(value, GameEvent.GAME_HOME_UPDATE, OnHomeUpdate);

			// The add and remove branches must list the same event and handler pairs; a pair added
			// but never removed would keep this mediator attached to the service or view
			// dispatcher after OnRemove.
			if(value)
			{
				// Service events deliver data or return notices into the view.
				service.dispatcher.AddListener(HomeInitEvent.HomeInitData, InitHomeViewData);
				service.dispatcher.AddListener(HomeInitEvent.HomeBackDataFromGacha, BackHomeViewDataFromGacha);
				service.dispatcher.AddListener(HomeInitEvent.HomeBackDataFromGarage, BackHomeViewDataFromGarage);
				service.dispatcher.AddListener(HomeInitEvent.HomeBackDataFromShop, BackHomeViewDataFromShop);

				/** フレンドリストを出す　*/
				service.dispatcher.AddListener(HomeServiceMediaEvent.GetFriendInfo, OnHomeFriendListShow);

				/** ホームビューから開始 **/
				homeView.dispatcher.AddListener("LoadHomeShop", OnShopStart);
				// View events are turned into commands or sound requests on the mediator's own
				// dispatcher.
				homeView.dispatcher.AddListener(HomeViewMediaEvent.LoadGarage, OnGarageStart);
				homeView.dispatcher.AddListener(HomeViewMediaEvent.GetRanking, OnLoadRankingInfoStart);
				homeView.dispatcher.AddListener(HomeViewMediaEvent.GetPresentInfo, OnLoadPresentInfoStart);
				homeView.dispatcher.AddListener(HomeViewMediaEvent.GetFriendInfo, OnLoadFriendInfoStart);
				homeView.dispatcher.AddListener(HomeViewMediaEvent.GetUserFriend, OnGetUserFriend);
				homeView.dispatcher.AddListener(HomeViewMediaEvent.UserInfoView, OnUserInfoView);
				homeView.dispatcher.AddListener(HomeViewMediaEvent.GetFriendApply, OnLoadFriendApplyStart);

				// The home view raises the mission screen under the garage's event key.
				homeView.dispatcher.AddListener(GarageViewMediaEvent.GarageMissionView, OnMissionView);

				homeView.dispatcher.AddListener(HomeViewMediaEvent.SetReview, SetReviewFlag);

				homeView.dispatcher.AddListener(OptionEvent.MuteBGM, ToggleMuteBGM);
				homeView.dispatcher.AddListener(OptionEvent.MuteSE, ToggleMuteSE);
                // PlaySE and PlayVoice coming from the view are forwarded to the global dispatcher
                // under the same string keys.
                homeView.dispatcher.AddListener("PlaySE", OnPlaySE);
                homeView.dispatcher.AddListener("PlayVoice", OnPlayVoice);
			}
			else
			{ 
				service.dispatcher.RemoveListener(HomeInitEvent.HomeInitData, InitHomeViewData);
				service.dispatcher.RemoveListener(HomeInitEvent.HomeBackDataFromGacha, BackHomeViewDataFromGacha);
				service.dispatcher.RemoveListener(HomeInitEvent.HomeBackDataFromGarage, BackHomeViewDataFromGarage);
				service.dispatcher.RemoveListener(HomeInitEvent.HomeBackDataFromShop, BackHomeViewDataFromShop);

				/** フレンドリストを出す　*/
				service.dispatcher.RemoveListener(HomeServiceMediaEvent.GetFriendInfo, OnHomeFriendListShow);
				
				/** ホームビューから開始 **/
				homeView.dispatcher.RemoveListener("LoadHomeShop", OnShopStart);
				homeView.dispatcher.RemoveListener(HomeViewMediaEvent.LoadGarage, OnGarageStart);
				homeView.dispatcher.RemoveListener(HomeViewMediaEvent.GetRanking, OnLoadRankingInfoStart);
				homeView.dispatcher.RemoveListener(HomeViewMediaEvent.GetPresentInfo, OnLoadPresentInfoStart);
				homeView.dispatcher.RemoveListener(HomeViewMediaEvent.GetFriendInfo, OnLoadFriendInfoStart);
				homeView.dispatcher.RemoveListener(HomeViewMediaEvent.GetUserFriend, OnGetUserFriend);
				homeView.dispatcher.RemoveListener(HomeViewMediaEvent.UserInfoView, OnUserInfoView);
				homeView.dispatcher.RemoveListener(HomeViewMediaEvent.GetFriendApply, OnLoadFriendApplyStart);

				homeView.dispatcher.RemoveListener(GarageViewMediaEvent.GarageMissionView, OnMissionView);

				homeView.dispatcher.RemoveListener(HomeViewMediaEvent.SetReview, SetReviewFlag);

				homeView.dispatcher.RemoveListener(OptionEvent.MuteBGM, ToggleMuteBGM);
				homeView.dispatcher.RemoveListener(OptionEvent.MuteSE, ToggleMuteSE);
                homeView.dispatcher.RemoveListener("PlaySE", OnPlaySE);
                homeView.dispatcher.RemoveListener("PlayVoice", OnPlayVoice);
			}

		}

		/** ガレージ遷移 **/
		public void OnGarageStart()
		{
			// Random.Range with int bounds excludes the maximum, so this yields only 0 or 1,
			// giving each voice clip even odds.
			switch(Random.Range(0, 2))
			{
				case 0:
					dispatcher.Dispatch("PlayVoice", "011");
					break;
				case 1:
					dispatcher.Dispatch("PlayVoice", "012");
					break;
			}
			// The navigation command is dispatched whichever clip was chosen.
			dispatcher.Dispatch(GarageMediaCmdEvent.GarageView);
		}

		public void OnGetUserFriend(IEvent evt)
		{
			// The whole IEvent is passed as the payload, so the command receives the wrapped event
			// rather than its bare data.
			dispatcher.Dispatch(HomeMediaCmdEvent.GetUserFriend, evt);
		}

		public void OnUserInfoView()
		{
			dispatcher.Dispatch(HomeMediaCmdEvent.UserInfoView);
		}

		public void SetReviewFlag(IEvent evt)
		{
			dispatcher.Dispatch(HomeMediaCmdEvent.SetReview, evt);
		}

		/** ショップシーンに推移 **/
		public void OnShopStart(IEvent evt)
		{
			// Range(0, 3) yields 0, 1 or 2, so one of three clips plays.
			switch(Random.Range(0, 3))
			{
			case 0:
				dispatcher.Dispatch("PlayVoice", "020");
				break;
			case 1:
				dispatcher.Dispatch("PlayVoice", "021");
				break;
			case 2:
				dispatcher.Dispatch("PlayVoice", "022");
				break;
			}
			// The original view event is forwarded as the payload of the scene load.
			dispatcher.Dispatch(HomeSceneEvent.LoadShopScene, evt);
		}

		/** フレンド申請データ取得 */
		private void OnLoadFriendApplyStart()
		{
			dispatcher.Dispatch("PlayVoice", "015");
			dispatcher.Dispatch(HomeMediaCmdEvent.GetFriendApply);
		}

		/** ガチャ受取データ取得 **/
		private void OnLoadPresentInfoStart()
		{
			dispatcher.Dispatch("PlayVoice", "014");
			dispatcher.Dispatch(HomeMediaCmdEvent.GetPresentInfo);
		}

		/** フレンド情報データ取得 **/
		private void OnLoadFriendInfoStart()
		{
			// The friend-list type tells the command which friend data to fetch.
			dispatcher.Dispatch(HomeMediaCmdEvent.GetFriendInfo, HomeFriendType.FriendList);
		}

		/** ミッション画面表示 */
		private void OnMissionView()
		{
			dispatcher.Dispatch ("PlaySE", "SE047");
			dispatcher.Dispatch(HomeMissionEvent.HomeMissionView);
		}

		/** ランキングデータ取得へ */
		private void OnLoadRankingInfoStart()
		{
			dispatcher.Dispatch(HomeMediaCmdEvent.GetRanking);
		}

        /** BGMミュートトグル */
        public void ToggleMuteBGM()
        {
			// A click SE is dispatched before the mute toggle itself.
			dispatcher.Dispatch("PlaySE", "SE047");
            dispatcher.Dispatch("MuteBGM");
        }

        /** SEミュートトグル */
        public void ToggleMuteSE()
        {
			dispatcher.Dispatch("PlaySE", "SE047");
            dispatcher.Dispatch("MuteSE");
        }

        /** SE再生 */
        private void OnPlaySE(IEvent evt)
        {
            // The payload is the view's IEvent, so listeners receive the wrapped event rather than
            // the SE name alone.
            dispatcher.Dispatch("PlaySE", evt);
        }

        /** Voice再生 */
        private void OnPlayVoice(IEvent evt)
        {
            dispatcher.Dispatch("PlayVoice", evt);
        }

		/** データ初期化イベント受け取り時に走る **/
		public void InitHomeViewData(IEvent evt)
		{
			// The payload must be a HomeModel; any other type throws InvalidCastException here.
			HomeModel model = (HomeModel)evt.data;	

			// Login data goes to the view before InitHomeViewData, and the login bonus and notices
			// are applied only after it.
			homeView.RalbenorLoginData(model.ralbenorLoginInfo);

			homeView.InitHomeViewData();

			homeView.InitLoginBonusData(model.profileInfo.loginFlag, model.loginBonus, model.noticeInfoList);

            // Any playing SE is stopped once the view has been filled.
            dispatcher.Dispatch("StopSE");
		}


		/** ガチャから返ってきた **/
		public void BackHomeViewDataFromGacha(IEvent evt)
		{
			// The event payload is not used; only the return to home is signalled.
			homeView.BcakHomeFromGacha();
		}

		/** ショップから返ってきた **/
		public void BackHomeViewDataFromShop()
		{
			homeView.BcakHomeFromShop();
		}

		/** 	ソーシャル情報表示 * */
		public void OnHomeFriendListShow()
		{
			homeView.OnFriendStartShow();
		}

		/** ガレージから返ってきた **/
		public void BackHomeViewDataFromGarage(IEvent evt)
		{
			// The payload must be a boxed int, which is unboxed and converted to the enum; a boxed
			// value of another type throws InvalidCastException.
			HomeSceneEvent data = (HomeSceneEvent)((int)evt.data);
			homeView.BcakHomeFromGarage(data);
		}

		public void OnHomeUpdate()
		{
			// The profile comes from the singleton, not the event, so the view shows whatever that
			// model holds when the update fires.
			homeView.setCurrencyInfo(HomeManageSingleton.Instance().homeManageModel.profileInfo);
			homeView.CarRotationUpdate ();
		}

	}
}
