/*
 * Connects the friend screens of the home view to the friend service through StrangeIoC events.
 * OnRegister initialises the injected view, then subscribes to service events that feed results
 * into view methods and to view events that the mediator re-raises on its own dispatcher as
 * command events. OnRemove unsubscribes the same handlers and only then tears the view down. Apart
 * from onGetFriend, which forwards the whole event, the handlers either call one view method or
 * raise one command event with no payload.
 */
using System.Runtime;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
    /// <summary>
    /// ホーム. 
    /// </summary>
    public class HomeFriendMediator : EventMediator
    {
        /// <summary>
        /// Filled in by StrangeIoC's injector before OnRegister runs; OnRegister and OnRemove both
        /// use it without a null check.
        /// </summary>
        [Inject]
        public HomeFriendView view {get; set;} 

        /// <summary>
        /// Supplies the dispatcher that the service-side listeners below are attached to.
        /// </summary>
        [Inject]
        public IHomeFriendService service { get; set; }

        public override void OnRegister()
        { 
            // The view's parameter holders are created here, before any listener is attached, so
            // no service or view event can reach the view before they exist.
            view.init();
            //HomeServiceEvent
            service.dispatcher.AddListener(HomeFriendType.FriendUpdate, OnFriendUpdate); 
            // The payload of this event must be an InboxFriendApplyInfo, because
            // OnInitFriendInboxViewData casts evt.data to that type.
            service.dispatcher.AddListener(HomeInboxEvent.GetFriendInbox, OnInitFriendInboxViewData);
            service.dispatcher.AddListener(HomeFriendType.FriendAllRefuseUpdate, OnFriendAllRefuseUpdate);
            service.dispatcher.AddListener(FriendServiceMediaEvent.HomeFindFriendList, OnHomeFindFriendList);
            service.dispatcher.AddListener(FriendServiceMediaEvent.HomeViewGiveVitality, OnHomeGiveVitality);
            service.dispatcher.AddListener(FriendServiceMediaEvent.HomeViewDelFriend, OnHomeDelFriend);
            // This handler takes the IEvent itself, because ApplyFriendResult parses evt.data as
            // JSON rather than receiving a typed model.
            service.dispatcher.AddListener(FriendServiceMediaEvent.HomeAppltResult, OnHomeAppltResult);
            service.dispatcher.AddListener(FriendServiceMediaEvent.HomeUserNameChange,OnHomeUserNameChange);      
            // Final step of the profile lookup: the view raises UserInfoView, OnUserInfoView turns
            // it into a command event, and the service answers here with a FriendShowModel.
            service.dispatcher.AddListener(HomeServiceMediaEvent.UserInfoView,OnFriendUserInfoView);

            //HomeViewEvent
            view.dispatcher.AddListener(FriendViewMediaEvent.FriendUpdateViewSend,OnFriendUpdateExcute);
            // View-to-mediator events start here; each one is re-raised on the mediator's
            // dispatcher rather than calling the service directly.
            view.dispatcher.AddListener(HomeFriendType.FriendUpdateAllRefuseViewSend,OnFriendUpdateAllRefuseExcute);  
            view.dispatcher.AddListener(HomeViewMediaEvent.UserInfoView,OnUserInfoView);     
            view.dispatcher.AddListener(HomeViewMediaEvent.GetUserFriend,onGetFriend);     
        }

		/// <summary>
		/// Removes every handler that OnRegister added, using the same event keys and delegates.
		/// </summary>
		public override void OnRemove()
        {
            //HomeServiceEvent
            service.dispatcher.RemoveListener(HomeFriendType.FriendUpdate, OnFriendUpdate); 
            service.dispatcher.RemoveListener(HomeInboxEvent.GetFriendInbox, OnInitFriendInboxViewData);
            service.dispatcher.RemoveListener(HomeFriendType.FriendAllRefuseUpdate, OnFriendAllRefuseUpdate);
            service.dispatcher.RemoveListener(FriendServiceMediaEvent.HomeFindFriendList, OnHomeFindFriendList);
            service.dispatcher.RemoveListener(FriendServiceMediaEvent.HomeViewGiveVitality, OnHomeGiveVitality);
            service.dispatcher.RemoveListener(FriendServiceMediaEvent.HomeViewDelFriend, OnHomeDelFriend);
            service.dispatcher.RemoveListener(FriendServiceMediaEvent.HomeUserNameChange,OnHomeUserNameChange);
            service.dispatcher.RemoveListener(FriendServiceMediaEvent.HomeAppltResult, OnHomeAppltResult);
            service.dispatcher.RemoveListener(HomeServiceMediaEvent.UserInfoView,OnFriendUserInfoView);

            //HomeViewEvent
            view.dispatcher.RemoveListener(FriendViewMediaEvent.FriendUpdateViewSend,OnFriendUpdateExcute);
            view.dispatcher.RemoveListener(HomeFriendType.FriendUpdateAllRefuseViewSend,OnFriendUpdateAllRefuseExcute);
            view.dispatcher.RemoveListener(HomeViewMediaEvent.UserInfoView,OnUserInfoView); 
            view.dispatcher.RemoveListener(HomeViewMediaEvent.GetUserFriend,onGetFriend);  
            
            // Runs after all listeners are removed, so no late event can call into the view once
            // unInit has nulled its parameter holders.
            view.unInit();
        }

        //メインViewの好友情報画面の処理（メディアーション）

        //好友検索結果の結果画面に渡す
        public void OnHomeFindFriendList(){ 
            this.view.FriendFindResultViewInitData(); 
        }

        //HomeViewの好友情報画面で贈呈ボタンを押下した場合 
        public void OnHomeGiveVitality(){ 
            this.view.GiveVitalityResult();     
        }

        //HomeViewの好友情報画面で削除ボタンを押下した場合 
        public void OnHomeDelFriend(){ 
            this.view.DeleteFriendResult(); 
        }

        //好友の対戦申し込みのリターン　リザルト画面表示に渡す data
        public void OnHomeAppltResult(IEvent evt){ 
            // The raw event is passed on unchanged; the view reads the apply result code from its
            // JSON data.
            this.view.ApplyFriendResult(evt);
        }

        //HomeViewの好友情報画面で好友の名前を変更した場合 
        public void OnHomeUserNameChange(){ 
            this.view.SelfRenameResult(); 
        }

        //友情報の表示更新 data
        public void OnFriendUserInfoView(IEvent evt){ 
            // The cast throws if the service sends anything other than a FriendShowModel, so that
            // event must carry exactly this type.
            this.view.homeFriendUserInfoView((FriendShowModel)evt.data);
        }

        /// <summary>
        /// Forwards apply, delete and rename requests from the view to the command layer.
        /// </summary>
        public void onGetFriend(IEvent evt){ 
            // The IEvent itself is the payload, so the command receives an event whose data is the
            // HomeFriendType chosen by the view (FriendApply, FriendDelete or FriendNameChange),
            // not the bare type.
            dispatcher.Dispatch(HomeMediaCmdEvent.GetUserFriend,evt);
        }

        //好友の受取招待送り
        //初期化 data（送り側）
        public void OnInitFriendInboxViewData (IEvent evt) {
            // A payload of another type makes this cast throw.
            InboxFriendApplyInfo model = (InboxFriendApplyInfo) evt.data; 

            //Viewへ転送
            view.InitFriendInboxViewData(model);
        }

        //好友の受取拒否の送り 
        public void OnFriendUpdate(IEvent evt){ 
            FriendUpdateModel model = (FriendUpdateModel)evt.data; 
            // The view replaces the stored friend list with the one in this model and rebuilds the
            // inbox from it.
            view.FriendUpdateViewData(model);
        }

        //好友の申込の全削除の送り 
        public void OnFriendAllRefuseUpdate(IEvent evt){ 
            view.FriendAllRefuseUpdateViewData();
        }

        //Mediaへの送り（呼び　好友の受取拒否）
        public void OnFriendUpdateExcute(){ 
            // Carries no payload; before raising the event that leads here, the view stores the
            // target user id and admit flag in HomeManageSingleton's friendUpdateParam.
            dispatcher.Dispatch(FriendMediaCmdEvent.FriendUpdateMediaSend);
        }

        //Mediaへの送り（呼び　好友の申込の全削除） 
        public void OnFriendUpdateAllRefuseExcute(){ 
            // Raised after the view's refuse-all button click; no data is attached.
            dispatcher.Dispatch(HomeFriendType.FriendUpdateAllRefuseMediaSend);
        }





        //好友情報表示（メディアーション）
        public void OnUserInfoView(){ 
            // No payload; the target user id and user type were already written to
            // friendUpdateParam by OnGetFriendInfoButtonClick.
            dispatcher.Dispatch(HomeMediaCmdEvent.UserInfoView);
        }




    }
}
