/*
 * Commands for the friend and inbox screens that mostly share one asynchronous pattern. Each
 * starts the activity indicator, retains, hooks result handlers and sends a named request through
 * the data server. On success it parses the JSON, stores parts of it in HomeManageSingleton and,
 * for most requests, loads home sprite bundles before notifying the view through a service
 * dispatcher. Request inputs come from HomeManageSingleton.Instance().friendUpdateParam, which
 * callers fill before dispatching. A failure code of -1 is resent in FriendCommand and only
 * released elsewhere, while any other code returns the app to the title scene.
 * FriendUserViewCommand is the exception: it builds a profile view synchronously from data that is
 * already cached.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.context.api;
using LitJson;
using System.Linq;
using AssetBundle = BrateRel.vt.root.AssetBundleType;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Handles seven friend actions chosen by the HomeFriendType in the event. The type is saved in
    /// fromScene because every later handler branches on it.
    /// </summary>
    public class FriendCommand : EventBaseCommand

    {
        public HomeFriendType fromScene;
        /// <summary>
        /// Request parameters are saved so that a -1 failure can resend them unchanged.
        /// </summary>
        KeyValuePair<string, string>[] parameters;

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }
        [Inject]
        public IHomeFriendService friendService { get; set; }
        [Inject]
        public IHomeService homeService { get; set; }


        public override void Execute()
        {
            // The indicator is started on the root singleton's MonoBehaviour rather than the
            // context view. When it returns false the command does nothing and is not retained.
            if (NavigationDialogUtils.StartActiveIndicator(RootManageSingleton.Instance().GetComponent<MonoBehaviour>()))
            {
                Retain();
                SetDataLinsener(true, OnSetDataSuccess, OnSetDataFaild);
                // Each branch below builds a one-entry parameter array and a matching request
                // name. A type outside the seven listed sends no request, yet the command stays
                // retained with the indicator running.
                fromScene = (HomeFriendType)(int)evt.data;
                if (fromScene == HomeFriendType.FriendList)
                {
                    parameters = new KeyValuePair<string, string>[1];
                    // The friend list always requests page 1.
                    parameters[0] = new KeyValuePair<string, string>("pageId", "1");
                    dataServer.OnSetTableValues("getPageFriendList", parameters);
                }
                else if (fromScene == HomeFriendType.FriendApply)
                {
                    parameters = new KeyValuePair<string, string>[1];
                    // Apply, delete and both vitality sends key on friendUpdateParam.userId. Find
                    // uses findKey, and name change uses userName.
                    parameters[0] = new KeyValuePair<string, string>("userId", HomeManageSingleton.Instance().friendUpdateParam.userId);
                    dataServer.OnSetTableValues("applyFriend", parameters);
                }
                else if (fromScene == HomeFriendType.FriendFind)
                {
                    parameters = new KeyValuePair<string, string>[1];
                    parameters[0] = new KeyValuePair<string, string>("findKey", HomeManageSingleton.Instance().friendUpdateParam.findKey);
                    dataServer.OnSetTableValues("searchFriends", parameters);
                }
                else if (fromScene == HomeFriendType.FriendDelete)
                {
                    parameters = new KeyValuePair<string, string>[1];
                    parameters[0] = new KeyValuePair<string, string>("userId", HomeManageSingleton.Instance().friendUpdateParam.userId);
                    dataServer.OnSetTableValues("releaseFriend", parameters);

                }
                else if (fromScene == HomeFriendType.FriendNameChange)
                {
                    parameters = new KeyValuePair<string, string>[1];
                    parameters[0] = new KeyValuePair<string, string>("userName", HomeManageSingleton.Instance().friendUpdateParam.userName);
                    dataServer.OnSetTableValues("changeNickname", parameters);
                }
                else if (fromScene == HomeFriendType.GiveOneFriendVitality)
                {
                    parameters = new KeyValuePair<string, string>[1];
                    parameters[0] = new KeyValuePair<string, string>("userId", HomeManageSingleton.Instance().friendUpdateParam.userId);
                    dataServer.OnSetTableValues("sendFlag", parameters);
                }
                else if (fromScene == HomeFriendType.GiveMoreFriendVitality)
                {
                    parameters = new KeyValuePair<string, string>[1];
                    parameters[0] = new KeyValuePair<string, string>("userId", HomeManageSingleton.Instance().friendUpdateParam.userId);
                    dataServer.OnSetTableValues("sendFlags", parameters);
                }

            }
        }

        /// <summary>
        /// Friend list, vitality and find responses share one path. They parse FriendViewInfo, copy
        /// selected fields into the home model, then start a HomeFriend bundle load whose outcome
        /// arrives in AssetFriendFindBundleSuccess or AssetFriendFindBundleFaild. Apply, delete and
        /// name change notify the view directly and stop the indicator here.
        /// </summary>
        private void OnSetDataSuccess(IEvent evt)
        {

            SetDataLinsener(false, OnSetDataSuccess, OnSetDataFaild);

            // This check is a separate if, not part of the chain below. FriendList matches none of
            // the chain's branches, so exactly one path runs for each type.
            if (fromScene == HomeFriendType.FriendList)
            {
				
                Debug.Log(evt.data.ToString());
                // Bundle result handlers are hooked before the bundle load below is issued.
                AssetGachaAndInboxLinsener(true, AssetFriendFindBundleSuccess, AssetFriendFindBundleFaild);
                FriendViewInfo viewData = JsonMapper.ToObject<FriendViewInfo>(evt.data.ToString());
                HomeManageSingleton.Instance().homeManageModel.friendShowInfo.nowServerTime = viewData.nowServerTime;
                HomeManageSingleton.Instance().homeManageModel.friendShowInfo.friendList=viewData.friendList;
                // The parsed FriendViewInfo goes in the fourth slot. The inbox commands pass their
                // own models in the second or third slot instead.
                AssetBundleModle bundleModel = new AssetHomeBundle().HomeAssetLoadFriendFromCache(AssetBundle.HomeFriend, null, null, viewData);
                bundleserver.AssertBundleHomeSprite(bundleModel);


            }

            if (fromScene == HomeFriendType.GiveOneFriendVitality || fromScene == HomeFriendType.GiveMoreFriendVitality)
            {
                AssetGachaAndInboxLinsener(true, AssetFriendFindBundleSuccess, AssetFriendFindBundleFaild);
                FriendViewInfo viewData = JsonMapper.ToObject<FriendViewInfo>(evt.data.ToString());
                HomeManageSingleton.Instance().homeManageModel.friendShowInfo.nowServerTime = viewData.nowServerTime;
                HomeManageSingleton.Instance().homeManageModel.friendShowInfo.friendList = viewData.friendList;
                // Vitality responses also refresh the profile's mission finish count, along with
                // the friend list and server time.
                HomeManageSingleton.Instance().homeManageModel.profileInfo.missionFinishCount= viewData.missionFinishCount;
                AssetBundleModle bundleModel = new AssetHomeBundle().HomeAssetLoadFriendFromCache(AssetBundle.HomeFriend, null, null, viewData);
                bundleserver.AssertBundleHomeSprite(bundleModel);
            }
            else if (fromScene == HomeFriendType.FriendFind)
            {
                AssetGachaAndInboxLinsener(true, AssetFriendFindBundleSuccess, AssetFriendFindBundleFaild);
                FriendViewInfo viewData = JsonMapper.ToObject<FriendViewInfo>(evt.data.ToString());
                // Find results go only to friendFindList, leaving the main friend list and server
                // time as they were.
                HomeManageSingleton.Instance().homeManageModel.friendShowInfo.friendFindList = viewData.friendFindList;
                AssetBundleModle bundleModel = new AssetHomeBundle().HomeAssetLoadFriendFromCache(AssetBundle.HomeFriend, null, null, viewData);
                bundleserver.AssertBundleHomeSprite(bundleModel);
            }
            else if (fromScene == HomeFriendType.FriendApply)
            {
                FriendApplyModel applyModel = JsonMapper.ToObject<FriendApplyModel>(evt.data.ToString());
                HomeManageSingleton.Instance().homeManageModel.profileInfo.missionFinishCount = applyModel.missionFinishCount;
                // The raw response text, not the parsed model, is sent to the apply-result view;
                // the parsed model is used only for the mission finish count.
                friendService.dispatcher.Dispatch(FriendServiceMediaEvent.HomeAppltResult, evt.data);
                NavigationDialogUtils.StopActiveIndicator();
            }
            else if (fromScene == HomeFriendType.FriendDelete)
            {
                friendService.dispatcher.Dispatch(FriendServiceMediaEvent.HomeViewDelFriend);
                NavigationDialogUtils.StopActiveIndicator();
            }
            else if (fromScene == HomeFriendType.FriendNameChange)
            {
                friendService.dispatcher.Dispatch(FriendServiceMediaEvent.HomeUserNameChange);
                NavigationDialogUtils.StopActiveIndicator();
            }

            // Release runs for every type here, including the three still waiting on a bundle
            // load; AssetFriendFindBundleSuccess calls Release again when that load finishes.
            Release();
        }

        private void OnSetDataFaild(IEvent evt)
        {
            // A code of -1 resends the same request name with the saved parameters and returns
            // early, leaving the listeners hooked and the command retained for the next result.
            // Any other code unhooks, stops the indicator, loads the title scene and releases.
            int number = (int)evt.data;
            if (number == -1)
            {

                if (fromScene == HomeFriendType.FriendList)
                {
                    dataServer.OnSetTableValues("getPageFriendList", parameters);
                }
                else if (fromScene == HomeFriendType.FriendApply)
                {
                    dataServer.OnSetTableValues("applyFriend", parameters);
                }
                else if (fromScene == HomeFriendType.FriendFind)
                {
                    dataServer.OnSetTableValues("searchFriends", parameters);
                }
                else if (fromScene == HomeFriendType.FriendDelete)
                {
                    dataServer.OnSetTableValues("releaseFriend", parameters);
                }
                else if (fromScene == HomeFriendType.FriendNameChange)
                {
                    dataServer.OnSetTableValues("changeNickname", parameters);
                }
                else if (fromScene == HomeFriendType.GiveOneFriendVitality)
                {
                    dataServer.OnSetTableValues("sendFlag", parameters);
                }
                else if (fromScene == HomeFriendType.GiveMoreFriendVitality)
                {
                    dataServer.OnSetTableValues("sendFlags", parameters);
                }
                return;
            }
            else
            {
                SetDataLinsener(false, OnSetDataSuccess, OnSetDataFaild);
                NavigationDialogUtils.StopActiveIndicator();
                dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
            }
            Release();
        }


        /// <summary>
        /// This handler is reached only for list, vitality and find, the three types that start a
        /// bundle load. It unhooks, picks the view event and its dispatcher by fromScene, then
        /// stops the indicator and releases.
        /// </summary>
        private void AssetFriendFindBundleSuccess(IEvent evt)
        {
            AssetGachaAndInboxLinsener(false, AssetFriendFindBundleSuccess, AssetFriendFindBundleFaild);
            if (fromScene == HomeFriendType.GiveOneFriendVitality || fromScene == HomeFriendType.GiveMoreFriendVitality)
            {
                friendService.dispatcher.Dispatch(FriendServiceMediaEvent.HomeViewGiveVitality);
            }
            else if (fromScene == HomeFriendType.FriendList)
            {
                homeService.dispatcher.Dispatch(HomeServiceMediaEvent.GetFriendInfo);
            }
            else if (fromScene == HomeFriendType.FriendFind)
            {
                friendService.dispatcher.Dispatch(FriendServiceMediaEvent.HomeFindFriendList);
            }
            NavigationDialogUtils.StopActiveIndicator();
            Release();
        }

        /// <summary>
        /// A bundle failure unhooks both bundle handlers and sends the app to the title scene.
        /// </summary>
        private void AssetFriendFindBundleFaild(IEvent evt)
        {
            AssetGachaAndInboxLinsener(false, AssetFriendFindBundleSuccess, AssetFriendFindBundleFaild);
            dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
            NavigationDialogUtils.StopActiveIndicator();
        }

    }

    /// <summary>
    /// Fetches one page of pending friend applications for the inbox. It then loads Inbox sprite
    /// bundles before handing the parsed list to the inbox view.
    /// </summary>
    public class GetFriendCommand : EventBaseCommand

    {
        KeyValuePair<string, string>[] parameters;
        /// <summary>
        /// The parsed response is kept in a field because it is dispatched later, from the bundle
        /// success handler.
        /// </summary>
        InboxFriendApplyInfo friendApplyInfo;

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }
        [Inject]
        public IHomeFriendService service { get; set; }


        public override void Execute()
        {

            if (NavigationDialogUtils.StartActiveIndicator(RootManageSingleton.Instance().GetComponent<MonoBehaviour>()))
            {
                Retain();
                SetDataLinsener(true, SetGetInboxSuccess, SetGetInboxFaild);
                parameters = new KeyValuePair<string, string>[1];
                // targetPageId is converted to a string before Reset is called on
                // friendUpdateParam on the next lines, so the request uses the page set by the
                // caller.
                parameters[0] = new KeyValuePair<string, string>("pageId", HomeManageSingleton.Instance().friendUpdateParam.targetPageId.ToString());
                dataServer.OnSetTableValues("getPageApplyList", parameters);
                HomeManageSingleton.Instance().friendUpdateParam.Reset();
            }


        }

        private void SetGetInboxSuccess(IEvent evt)
        {

            SetDataLinsener(false, SetGetInboxSuccess, SetGetInboxFaild);
            AssetGachaAndInboxLinsener(true, AssetGetFriendBundleSuccess, AssetGetFriendBundleFaild);
            // In local-JSON mode the server response is ignored and a bundled inbox resource is
            // parsed instead. In that mode friendApplyList in the home model is not updated.
            if (GamePlayDebug.isHomeFromLocalJson)
            {
                TextAsset txt = Resources.Load("inbox/getfriendinbox") as TextAsset;
                friendApplyInfo = JsonMapper.ToObject<InboxFriendApplyInfo>(txt.text);

            }
            else
            {
                friendApplyInfo = JsonMapper.ToObject<InboxFriendApplyInfo>(evt.data.ToString());
                HomeManageSingleton.Instance().homeManageModel.friendShowInfo.friendApplyList = friendApplyInfo.friendApplyList;
            }

            // The Inbox bundle load carries the application info in the second slot.
            AssetBundleModle bundleModel = new AssetHomeBundle().HomeAssetLoadFriendFromCache(AssetBundle.Inbox, friendApplyInfo, null, null);
            bundleserver.AssertBundleHomeSprite(bundleModel);
            Release();
        }

        private void SetGetInboxFaild(IEvent evt)
        {
            NavigationDialogUtils.StopActiveIndicator();
            SetDataLinsener(false, SetGetInboxSuccess, SetGetInboxFaild);

            int number = (int)evt.data;
            // A code of -1 only skips the title-scene jump. In every failure case the command
            // unhooks and releases without retrying.
            if (number != -1)
            {

                dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
            }
            Release();
        }


        private void AssetGetFriendBundleSuccess(IEvent evt)
        {
            AssetGachaAndInboxLinsener(false, AssetGetFriendBundleSuccess, AssetGetFriendBundleFaild);
            service.dispatcher.Dispatch(HomeInboxEvent.GetFriendInbox, friendApplyInfo);
            NavigationDialogUtils.StopActiveIndicator();
            Release();
        }

        private void AssetGetFriendBundleFaild(IEvent evt)
        {
            AssetGachaAndInboxLinsener(false, AssetGetFriendBundleSuccess, AssetGetFriendBundleFaild);
            dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
        }

    }

    //承認コマンド
    public class FriendUpdateCommand : EventBaseCommand
    {
        /// <summary>
        /// The response model is stored so it can be dispatched after the InboxFriendApply bundle
        /// load completes.
        /// </summary>
        public FriendUpdateModel friendUpdateModel;

        public FriendUpdateCommand()
            : base()
        {
        }
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }
        [Inject]
        public IHomeFriendService service { get; set; }


        public override void Execute()
        {
            if (NavigationDialogUtils.StartActiveIndicator(contextView.GetComponent<MonoBehaviour>()))
            {
                Retain();
                SetDataLinsener(true, SetFriendUpdateSuccess, SetFriendUpdateFaild);
                // Sends three values from friendUpdateParam: the applicant's userId, admitFlag as
                // friendResult, and targetPageId as pageId.
                var parameters = new KeyValuePair<string, string>[3];
                parameters[0] = new KeyValuePair<string, string>("userId", HomeManageSingleton.Instance().friendUpdateParam.userId);
                parameters[1] = new KeyValuePair<string, string>("friendResult", HomeManageSingleton.Instance().friendUpdateParam.admitFlag);
                parameters[2] = new KeyValuePair<string, string>("pageId", HomeManageSingleton.Instance().friendUpdateParam.targetPageId.ToString());


                dataServer.OnSetTableValues("resultFriendApply", parameters);
            }
        }

        private void SetFriendUpdateSuccess(IEvent evt)
        {
            SetDataLinsener(false, SetFriendUpdateSuccess, SetFriendUpdateFaild);


            AssetGachaAndInboxLinsener(true, AssetFriendUpdateBundleSuccess, AssetFriendUpdateBundleFaild);
            friendUpdateModel = JsonMapper.ToObject<FriendUpdateModel>(evt.data.ToString());
            // The parsed update model goes in the third slot of the InboxFriendApply bundle
            // request.
            AssetBundleModle bundleModel = new AssetHomeBundle().HomeAssetLoadFriendFromCache(AssetBundle.InboxFriendApply, null, friendUpdateModel, null);
            bundleserver.AssertBundleHomeSprite(bundleModel);
            Release();
        }


        private void SetFriendUpdateFaild(IEvent evt)
        {
            SetDataLinsener(false, SetFriendUpdateSuccess, SetFriendUpdateFaild);
            NavigationDialogUtils.StopActiveIndicator();
            int number = (int)evt.data;
            if (number != -1)
            {
                dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
            }
            Release();
        }

        private void AssetFriendUpdateBundleSuccess(IEvent evt)
        {

            AssetGachaAndInboxLinsener(false, AssetFriendUpdateBundleSuccess, AssetFriendUpdateBundleFaild);
            Debug.Log("AssetFriendUpdateBundleSuccess ");

            // The view is notified with a HomeFriendType value as the event key, carrying the
            // parsed update model.
            service.dispatcher.Dispatch(HomeFriendType.FriendUpdate, friendUpdateModel);
            NavigationDialogUtils.StopActiveIndicator();
            Release();
        }

        private void AssetFriendUpdateBundleFaild(IEvent evt)
        {
            AssetGachaAndInboxLinsener(false, AssetFriendUpdateBundleSuccess, AssetFriendUpdateBundleFaild);
            dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
        }
    }

    /// <summary>
    /// フレンド　コマンド
    /// </summary>
    public class FriendUserViewCommand : EventBaseCommand

    {
        public FriendUserViewCommand()
               : base()
        {
        }
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }
        [Inject]
        public IHomeFriendService service { get; set; }


        /// <summary>
        /// Runs synchronously from cached home data with no server call; userType in
        /// friendUpdateParam selects where the profile comes from.
        /// </summary>
        public override void Execute()
        {
            Retain();
            UserProfile type = HomeManageSingleton.Instance().friendUpdateParam.userType;
            HomeManageModel homemodel = HomeManageSingleton.Instance().homeManageModel;
            FriendViewInfo viewInfo = homemodel.friendShowInfo;
            FriendShowModel model = new FriendShowModel();
            // For the player's own profile, fields are copied from profileInfo, highScoreInfo and
            // the deck machine returned by RootManageSingleton. userRank is set from the same
            // userLevel, and userId is set from invitedCodeID.
            if (type == UserProfile.fromSelfInfo)
            {
                model.userInfo.userName = homemodel.profileInfo.userName;
                model.userInfo.userLevel = homemodel.profileInfo.userLevel;
                // Friend count is 0 when no friend view info has been cached yet.
                model.userInfo.friendCount = homemodel.friendShowInfo == null ? 0 : homemodel.friendShowInfo.friendList.Count;
                model.userInfo.runMaxScore = homemodel.highScoreInfo.bestRecord;
                model.userInfo.userRank = homemodel.profileInfo.userLevel;
                model.userInfo.userId = homemodel.profileInfo.invitedCodeID;
                AllMachine deckMahcine = RootManageSingleton.Instance().getDeckMachineInfo(null);
                Debug.Log(deckMahcine.machineId);
                model.carInfo.deckMachine.name = deckMahcine.name;
                model.carInfo.deckMachine.level = deckMahcine.level;
                model.carInfo.deckMachine.rarity = deckMahcine.rarity;
                model.carInfo.deckMachine.machineId = deckMahcine.machineId;
                model.carInfo.deckMachine.racerId = deckMahcine.racerId;
            }
            else if (type == UserProfile.fromInboxApply)
            {
                // Other sources look up the entry whose userId matches friendUpdateParam.userId in
                // the matching cached list. FirstOrDefault yields null when nothing matches, and
                // that null is dispatched as it is.
                model = viewInfo.friendApplyList.FirstOrDefault(x => x.userInfo.userId == HomeManageSingleton.Instance().friendUpdateParam.userId);
            }
            else if (type == UserProfile.fromHomeView)
            {
                model = viewInfo.friendList.FirstOrDefault(x => x.userInfo.userId == HomeManageSingleton.Instance().friendUpdateParam.userId);
            }
            else if (type == UserProfile.fromHomeFind)
            {
                model = viewInfo.friendFindList.FirstOrDefault(x => x.userInfo.userId == HomeManageSingleton.Instance().friendUpdateParam.userId);
            }

            // For an unrecognised userType, the new FriendShowModel built above is dispatched with
            // no fields filled.
            service.dispatcher.Dispatch(HomeServiceMediaEvent.UserInfoView, model);
            Release();
        }


    }

    //招待看板
    public class InvitationCommand : EventBaseCommand
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }
        [Inject]
        public IHomeModel model { get; set; }
        [Inject]
        public IHomeCampaignService service { get; set; }

        /// <summary>
        /// evt.data is cast to string and sent as invitedCodeID in a checkInvite request.
        /// </summary>
        public override void Execute()
        {
            if(NavigationDialogUtils.StartActiveIndicator(RootManageSingleton.Instance().GetComponent<MonoBehaviour>()))
            {
                Retain();
                SetDataLinsener(true, SetGetInvitationSuccess, SetGetInvitationFaild);
                string invitedCodeID = (string)evt.data;
                var parameters = new KeyValuePair<string, string>[1];
                parameters[0] = new KeyValuePair<string, string>("invitedCodeID", invitedCodeID);

                
                dataServer.OnSetTableValues("checkInvite", parameters);
                
            }



        }

        private void SetGetInvitationSuccess(IEvent evt)
        {
            SetDataLinsener(false, SetGetInvitationSuccess, SetGetInvitationFaild);
            NavigationDialogUtils.StopActiveIndicator();
            // The campaign service parses the response, and the result goes out on the command's
            // own dispatcher rather than a service dispatcher.
            CampaignUpdateViewModel userModel = service.CampaignUpdateJson(evt.data.ToString());
            dispatcher.Dispatch(CampaignEvent.GetInvitation,userModel);
            Release();
        }

        private void SetGetInvitationFaild(IEvent evt)
        {
            NavigationDialogUtils.StopActiveIndicator();
            SetDataLinsener(false, SetGetInvitationSuccess, SetGetInvitationFaild);
            int number = (int)evt.data;
            // Unlike FriendCommand, a -1 code is not retried here; the command only unhooks and
            // releases.
            if (number  != -1)
            {
                dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
            }
            Release();
        }
    }
}
