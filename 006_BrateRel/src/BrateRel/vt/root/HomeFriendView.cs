/*
 * Drives the home screen's friend UI: the inbox of incoming friend applications, the friend
 * profile popup, friend apply, delete and gift results, and the player's own rename flow. Button
 * handlers write the request into HomeManageSingleton's shared friendUpdateParam and raise a view
 * event that HomeFriendMediator turns into a command. Server results come back through the
 * mediator into the result methods here, which update the singleton's friend list or profile and
 * rebuild the affected canvases. The inbox is rebuilt by clearing old rows and instantiating one
 * prefab row per application, newest first. Friend capacity is checked against 15 both in the
 * counter text and before an apply request is sent.
 */
using System;
using System.Linq;
using System.Text;
using LitJson;
using UnityEngine.UI;
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
    public class HomeFriendView :HomeFriendViewBase
    {
        /// <summary>
        /// Id of the user last shown in the profile popup; OnApplyFriendView sends an apply request
        /// for this user.
        /// </summary>
        protected string  profileUserId = string.Empty;

        /// <summary>
        /// Set together with profileUserId in homeFriendUserInfoView.
        /// </summary>
        protected string  profileUserName = string.Empty;

        /// <summary>
        /// Cached in initFriendRequestInbox; holds the text that shows the player's own invite
        /// code.
        /// </summary>
        protected Transform  FriendRequestMyUserId;

        /// <summary>
        /// Cached in initFriendRequestInbox; holds the friends counter text.
        /// </summary>
        protected Transform  FriendRequestNumWindow;

        /// <summary>
        /// Builds fresh parameter holders each time it is called, then runs HomeFriendInit.
        /// HomeFriendMediator calls it first in OnRegister.
        /// </summary>
        internal void init()
        {

            // Created before HomeFriendInit is called.
            userProfileParames = new UserProfileParames ();

            userReNameParames = new UserReNameParames ();

            userReNameResultsParames = new UserReNameResultsParames ();

            friendPopUpParames = new FriendPopUpParames ();  

            friendSearchParames = new FriendSearchParames ();  


            // Called only after all five holders above have been assigned.
            HomeFriendInit();

        }

        /// <summary>
        /// Called last by HomeFriendMediator.OnRemove. After this the profile, rename and popup
        /// holders are null, so the methods that use them must not run until init is called again.
        /// </summary>
        internal void unInit()
        {
            userProfileParames = null;

            userReNameParames = null;

            userReNameResultsParames = null;

            friendPopUpParames = null;        
        }


        /// <summary> 
        /// 機能 ＝＞　Inbox画面の友禁上記の受取送りを表示
        /// </summary> 
        public void InitFriendInboxViewData(InboxFriendApplyInfo getFriendInbox){ 
            //画面を更新するため、前のゴミをきれい
            DeleteInboxListUI("InboxFriendData");
            // Rows are built only from entries that have a userInfo, sorted by applyTime with the
            // newest first.
            InitFriendExcute(getFriendInbox);
        }

        //友禁エラーダイアログの閉じるボタン 
        public void OnErrCloseClick(){ 
            // Reverses the error state set in FriendUpdateViewData: the error canvas is hidden and
            // the main friend canvas accepts clicks again.
            ComponentUtils.SetActiveTransform(RootBaseModel.friendErrorCanvas,false);
            RootBaseModel.friendMainCanvas.GetComponent<GraphicRaycaster> ().enabled = true;
        }
        /// <summary>
        /// Refreshes the request screen header from the singleton: the player's invite code and a
        /// counter in the form count/15 plus a label.
        /// </summary>
        public void initFriendRequestInbox(){
            var friendShowInfo = HomeManageSingleton.Instance().homeManageModel.friendShowInfo;
            FriendRequestMyUserId = RootBaseModel.FriendRequestCanvas.FindChild("Offset/Background/Center/MyUserIdWindow");
            // Shows profileInfo.invitedCodeID, the code other players use to find this player.
            FriendRequestMyUserId.FindChild("Pram").GetComponent<Text>().text = HomeManageSingleton.Instance().homeManageModel.profileInfo.invitedCodeID;

            FriendRequestNumWindow =  RootBaseModel.FriendRequestCanvas.FindChild("Offset/Background/Center/FriendNumWindow");

            // With 7 friends stored, this gives "7/15" followed by the Friend_00000001 label; 15
            // is the same limit that OnApplyFriend enforces.
            FriendRequestNumWindow.FindChild("Pram").GetComponent<Text>().text = new StringBuilder(friendShowInfo.friendList.Count.ToString()).Append("/").Append(15.ToString()).Append(LabelUtils.GetLabel("Friend_00000001")).ToString();
        }




        public void OnRefuseAllFriendApplyButtonClick(){ 
            // The sound effect is requested on the view dispatcher before the refuse-all event is
            // raised.
            dispatcher.Dispatch("PlaySE","SE033");
            // HomeFriendMediator maps this to HomeFriendType.FriendUpdateAllRefuseMediaSend.
            dispatcher.Dispatch(HomeFriendType.FriendUpdateAllRefuseViewSend);
        }




        //友禁申請の受取拒否送り data（受取側）
        public void FriendUpdateViewData(FriendUpdateModel model){ 
            //画面を更新するため、前のゴミをきれい
            DeleteInboxListUI("InboxFriendData");

            // The server's list replaces the stored friend list, so the HomeView refresh and
            // initFriendRequestInbox below both read the updated count.
            HomeManageSingleton.Instance().homeManageModel.friendShowInfo.friendList = model.homeFriendList;

            HomeManageSingleton.Instance().homeManageModel.friendShowInfo.nowServerTime = model.nowServerTime;
            
            // Looks up HomeView by name under homeContextRoot and redraws its friend area from the
            // updated list.
            RootBaseModel.homeContextRoot.FindChild("HomeView").GetComponent<HomeView>().homeViewFirendInitData();


            // When admitStatus is 1, an error popup with the Friend_00000026 label is shown and
            // raycasts on the main canvas are turned off until OnErrCloseClick turns them back on.
            // The inbox is still rebuilt below.
            if(model.admitStatus == 1){ 
                friendErrPopUpParames.errMessage.text = LabelUtils.GetLabel("Friend_00000026");
                RootBaseModel.friendMainCanvas.GetComponent<GraphicRaycaster>().enabled = false;
                ComponentUtils.SetActiveTransform(RootBaseModel.friendErrorCanvas,true);
            } 

             
            // Copies the remaining applications, page id and total count into an
            // InboxFriendApplyInfo so the normal inbox build path can be reused.
            InboxFriendApplyInfo model2 = new InboxFriendApplyInfo(); 

            model2.friendApplyList = model.friendApplyList; 
            model2.pageId     = model.pageId  ;
            model2.totalCount = model.totalCount; 


            InitFriendExcute(model2); 

            // Runs last so the counter reflects the friend list that was just stored.
            initFriendRequestInbox();

        }

        //友禁申請の受取拒否送り（受取側）
        public void FriendAllRefuseUpdateViewData(){ 
            //画面を更新するため、前のゴミをきれい
            DeleteInboxListUI("InboxFriendData"); 

            // Unlike FriendUpdateViewData, this does not touch the stored friend list; it only
            // redraws HomeView from what is already stored.
            RootBaseModel.homeContextRoot.FindChild("HomeView").GetComponent<HomeView>().homeViewFirendInitData();
            // A freshly constructed model; InitFriendExcute adds rows only when its
            // friendApplyList is non-null and non-empty.
            InboxFriendApplyInfo model2 = new InboxFriendApplyInfo();
             
            InitFriendExcute(model2);

            initFriendRequestInbox();

        }





        /// <summary>
        /// Creates one FriendRequestUserData prefab row under friendParames.friendParent for each
        /// application. Callers clear the old rows first. When the input is null or has no usable
        /// entries, nothing is created and the parent's size is left unchanged.
        /// </summary>
        private void InitFriendExcute(InboxFriendApplyInfo friendApplyInfo){ 

            RectTransform parentTransform = friendParames.friendParent.GetComponent<RectTransform>();

            if(friendApplyInfo != null && friendApplyInfo.friendApplyList != null && friendApplyInfo.friendApplyList.Count > 0){ 

                // Entries with a null userInfo are left out before the sort reads userInfo.applyTime.
                friendList =(from u in friendApplyInfo.friendApplyList where u.userInfo != null orderby u.userInfo.applyTime descending select u).ToList<FriendShowModel>();


                if(friendList.Count > 0){ 

                    parentTransform.anchoredPosition = new Vector2(0,0);
                    // The content height is 110 per row, so 4 applications give a height of 440.
                    // Resetting anchoredPosition puts the list back at the top.
                    parentTransform.sizeDelta = new Vector2(parentTransform.sizeDelta.x,friendList.Count * 110);

                    int i = 0;

                    foreach(FriendShowModel friend in friendList){ 

                        if(friend.userInfo != null){ 
                            GameObject go = Instantiate(Resources.Load("Prefabs/Friend/" + "FriendRequestUserData"))as GameObject; 
                            // With false, the row keeps its prefab local layout instead of keeping
                            // its world position.
                            go.transform.SetParent(parentTransform,false); 
                            go.GetComponent<FriendInboxDataHandle>().InitInboxFriendParams(friend); 
                            // The counter goes up only for rows actually created, so the names run
                            // Friend0, Friend1 and so on with no gaps.
                            go.name="Friend" + (i++); 
                        }
                    }
                }
            }
        }

        /// <summary> 
        /// 機能 ＝＞　友禁の受理、拒否 
        /// </summary> 
        /// <param name="userId">User identifier.</param> 
        /// <param name="admitFlag">Admit flag.</param> 
        public void OnGetFriendButtonClick(string userId,string admitFlag){ 
            // friendComParams is stored in the singleton as friendUpdateParam before the capacity
            // check, so it stays there even when the request is stopped.
            friendComParams.userId = userId; 
            friendComParams.admitFlag = admitFlag;


            bool result = true; 

            HomeManageSingleton.Instance().friendUpdateParam = friendComParams;
            //受理の場合、ヒュームドチェック
            if(admitFlag == "1"){ 
                result = CheckInboxFriendMax(userId); 
            } 

            // If the check fails, no sound is played and no event is raised.
            if(result){ 
                dispatcher.Dispatch("PlaySE","SE033");
                dispatcher.Dispatch(FriendViewMediaEvent.FriendUpdateViewSend); 
            } 
        }

        /// <summary> 
        /// 機能 ＝＞　好友情報　開始　＃好友照会
        /// </summary> 
        /// <param name="userId">User identifier.</param> 
        public void OnGetFriendInfoButtonClick(string userId){ 
            // These writes go into the shared friendUpdateParam, which homeFriendUserInfoView
            // reads back when the service answers.
            HomeManageSingleton.Instance().friendUpdateParam.userId = userId; 
            HomeManageSingleton.Instance().friendUpdateParam.userType = UserProfile.fromInboxApply; 
            dispatcher.Dispatch(HomeViewMediaEvent.UserInfoView); 
        }


        //メインHomeViewの好友情報画面処理
        //好友情報の表示 data
        public void homeFriendUserInfoView(FriendShowModel friendModle){ 

            // Stored in a field so that OnCloseUserInfoView and DeleteFriendResult close the same
            // profile canvas variant that was opened.
            infoType = HomeManageSingleton.Instance().friendUpdateParam.userType; 

            //ユーザベースウィンドウをアクティブにします。
            SetInboxUserProfileCanvas(RootBaseModel.homeUiCanvas,infoType,true);

            //自分の情報以外
            userProfileParames.name.text = friendModle.userInfo.userName; 
            userProfileParames.friendNum.text = friendModle.userInfo.friendCount.ToString();
            userProfileParames.lastLoginDay.text =friendModle.userInfo.lastLoginTime;
            userProfileParames.highScore.text = friendModle.userInfo.runMaxScore.ToString() + "pt"; 
					
            //レーサー情報
            userProfileParames.machineName.text =friendModle.carInfo.deckMachine.name.ToString();
            userProfileParames.lv.text = friendModle.carInfo.deckMachine.level.ToString(); 
            userProfileParames.id.text =friendModle.userInfo.userId; 
            userProfileParames.rank.text =friendModle.userInfo.userLevel.ToString(); 

            userProfileParames.charaImage.sprite = RootManageSingleton.Instance().GetRacerSprite(friendModle.carInfo.deckMachine.racerId,RacerSpriteType.PlayGarageMin); 
            userProfileParames.machineImage.sprite = RootManageSingleton.Instance().GetCarSprite(friendModle.carInfo.deckMachine.machineId, "sprite", 7);

            // Shows Star1 to Star5 up to the machine's rarity; with a rarity of 3, Star1 to Star3
            // are shown and Star4 and Star5 are hidden.
            for(int i = 1; i <= 5;i ++){ 
                ComponentUtils.SetActiveTransform(userProfileParames.rarity.FindChild("Star" + i),friendModle.carInfo.deckMachine.rarity >= i);
            } 
            setInfoType(infoType);

            // Replaces the plain count set earlier with the count plus the Friend_00000001 label.
            userProfileParames.friendNum.text = new StringBuilder(friendModle.userInfo.friendCount.ToString()).Append(LabelUtils.GetLabel("Friend_00000001")).ToString(); ; 
            // Saved so that OnApplyFriendView can apply to the user now on screen.
            profileUserId = friendModle.userInfo.userId; 
            profileUserName = friendModle.userInfo.userName; 
        }
        public void OnCloseUserInfoView(){ 
            SetInboxUserProfileCanvas(RootBaseModel.homeUiCanvas,infoType,false); 
        }
        public void OnApplyFriendView(){ 
            OnApplyFriend(profileUserId,profileUserName); 
        }

        /// <summary> 
        /// 機能 ＝＞　好友申込
        /// </summary> 
        /// <param name="userId">User identifier.</param> 
        /// <param name="userName">User name.</param> 
        public void OnApplyFriend(string userId,string userName){ 
            // The friend limit is 15; at 15 or more friends, only the SelfFriendNumMax message is
            // shown and nothing is sent.
            if(HomeManageSingleton.Instance().homeManageModel.friendShowInfo.friendList.Count < 15) 
            { 
                // An empty id or name leaves the value already in friendUpdateParam unchanged.
                if(userId != string.Empty){ 
                    HomeManageSingleton.Instance().friendUpdateParam.userId = userId; 
                } 
                if(userName != string.Empty){ 
                    HomeManageSingleton.Instance().friendUpdateParam.userName = userName;
                } 
                // HomeFriendMediator.onGetFriend forwards this event, with FriendApply as its
                // data, to the command layer.
                dispatcher.Dispatch(HomeViewMediaEvent.GetUserFriend,HomeFriendType.FriendApply); 
            } else 
            { 
                setMessageShow(FriendMessageType.SelfFriendNumMax);
            } 
        }

        //HomeMediaの送り data
        public void ApplyFriendResult(IEvent evt){
            // evt.data is turned into a string and parsed as JSON into a FriendApplyModel.
            FriendApplyModel cancelFriendModel = JsonMapper.ToObject<FriendApplyModel>(evt.data.ToString());

            int applyResult = cancelFriendModel.applyResult;
            // The search and profile canvases are closed whatever the result is.
            ComponentUtils.SetActiveTransform(RootBaseModel.friendSearchCanvas,false); 
            ComponentUtils.SetActiveTransform(RootBaseModel.userProfileCanvas,false); 
            // Only the ApplySuccess, TargetFriendNumMax and SelfFriendNumMax codes show a message;
            // any other code closes the canvases and shows nothing.
            if(applyResult == (int)FriendMessageType.ApplySuccess){ 
                setMessageShow(FriendMessageType.ApplySuccess); 
            } 
            else if(applyResult == (int)FriendMessageType.TargetFriendNumMax){ 
                setMessageShow(FriendMessageType.TargetFriendNumMax); 
            } 
            else if(applyResult == (int)FriendMessageType.SelfFriendNumMax){ 
                setMessageShow(FriendMessageType.SelfFriendNumMax); 
            } 
        }

        public void OnDeleleFriend(){ 
            ComponentUtils.SetActiveTransform(RootBaseModel.userProfileCanvas,false); 
            // Only a confirmation is shown here; the delete request is sent by
            // OnDeleteFriendConfirmOK.
            setMessageShow(FriendMessageType.TargetDeleleConfirm); 
        }

        public void OnDeleteFriendConfirmOK(){ 
            // Sends FriendDelete for the user id already stored in friendUpdateParam.
            dispatcher.Dispatch(HomeViewMediaEvent.GetUserFriend,HomeFriendType.FriendDelete); 
        }


        //HomeViewの好友情報画面で削除ボタンを押下した場合 
        public void DeleteFriendResult(){ 
            // messageType is set before OnClosePopUpMessage runs.
            messageType = FriendMessageType.TargetDeleleConfirmOK; 
            OnClosePopUpMessage(); 
            string userId = HomeManageSingleton.Instance().friendUpdateParam.userId; 
            // The deleted friend is found by the id stored in friendUpdateParam. If no stored
            // friend has that id, the list and HomeView are left as they are.
            FriendShowModel friendTemp = HomeManageSingleton.Instance().homeManageModel.friendShowInfo.friendList.FirstOrDefault(x => x.userInfo.userId == userId); 
            if(friendTemp != null){ 
                HomeManageSingleton.Instance().homeManageModel.friendShowInfo.friendList.Remove(friendTemp); 
                GameObject.Find("HomeContextRoot").transform.FindChild("HomeView").GetComponent<HomeView>().homeViewFirendInitData();
            } 
            SetInboxUserProfileCanvas(RootBaseModel.homeUiCanvas,infoType,false);
        }


        //HomeViewの好友情報画面で好友の名前を変更した場合 data
        public void OnUserNameView(){ 

            // Fills the dialog with the current profile name before it is shown.
            RootBaseModel.userNameViewCanvas.FindChild("Offset/Background/Center/Window/Contents/NowName/Name").GetComponent<Text>().text = HomeManageSingleton.Instance().homeManageModel.profileInfo.userName;
            ComponentUtils.SetActiveTransform(RootBaseModel.userNameViewCanvas,true); 
        }

        public void OnCloseNameView(){ 
            ComponentUtils.SetActiveTransform(RootBaseModel.userNameViewCanvas,false); 
        }

        public void RalbenorRequestCheckText(){
            // The trimmed new name is sent to the plugin's text check, and
            // OnReceivedCheckTextResult receives the result.
            Ralbenor.RalbenorPlugin.RequestCheckText("text", userReNameParames.newName.text.Trim(), OnReceivedCheckTextResult);
        }

        /// <summary>
        /// A result above 0 means NG words were found and shows an error dialog. A result of 0
        /// continues to OnReNameViewMove. A negative result is only logged. nowMaskStatus is used
        /// only for the log line.
        /// </summary>
        private void OnReceivedCheckTextResult(int res)
        {
            string nowMaskStatus;

            if(res > 0)
            {
                nowMaskStatus = "INCLUDE NG WORDS";
                NavigationDialogUtils.OpenCustomMessageBox(CustomDialogUtils.ButtonType.one,"Error",LabelUtils.GetLabel("Tutorial_00000031"), null);
            }
            else if(res == 0)
            {
                nowMaskStatus = "NOT INCLUDE NG WORDS";
                OnReNameViewMove();
            }
            else
            {
                nowMaskStatus = "ERROR";
            }

            Debug.Log("Words"+nowMaskStatus);

        }

        public void OnReNameViewMove(){ 
            // The rename does nothing when the trimmed name is empty or the same as the current
            // profile name.
            if(userReNameParames.newName.text.Trim() != string.Empty && userReNameParames.newName.text.Trim() != HomeManageSingleton.Instance().homeManageModel.profileInfo.userName ){ 
                string newName = userReNameParames.newName.text.Trim();
                // When IllegalCharacterCheck returns true, the name dialog closes and the
                // confirmation canvas shows the new name. Otherwise, a popup without its SubWindow
                // shows the Friend_00000030 label.
                if(StringUtils.IllegalCharacterCheck(newName)){
                    OnCloseNameView();
                    userReNameResultsParames.resultsUserName.text = newName;
                    ComponentUtils.SetActiveTransform(RootBaseModel.userReNameResultsCanvas,true);
                }else{
                    ComponentUtils.SetActiveTransform(RootBaseModel.friendPopUpCanvas,true); 
                    ComponentUtils.SetActiveTransform(RootBaseModel.friendPopUpCanvas.FindChild("Offset/Background/Center/SubWindow"),false);
                    RootBaseModel.friendPopUpCanvas.FindChild("Offset/Background/Center/Window/Info").GetComponent<Text>().text = LabelUtils.GetLabel("Friend_00000030");
                }
            } 
        }

        public void OnReNameChangeExcute(){ 
            OnCloseRenameButton(); 
            // The confirmed name is read from the confirmation canvas text and stored in
            // friendUpdateParam. profileInfo is changed only later, in SelfRenameResult.
            HomeManageSingleton.Instance().friendUpdateParam.userName = userReNameResultsParames.resultsUserName.text.ToString();
            // Sends FriendNameChange; when the mediator receives HomeUserNameChange, it calls
            // SelfRenameResult.
            dispatcher.Dispatch(HomeViewMediaEvent.GetUserFriend,HomeFriendType.FriendNameChange);
        }

        public void OnCloseRenameButton(){ 
            ComponentUtils.SetActiveTransform(RootBaseModel.userReNameResultsCanvas,false); 
        }

        //自分の申し込みリザルトの表示
        public void SelfRenameResult(){ 
            // Copies the name that was requested in OnReNameChangeExcute into the stored profile,
            // then shows it in the profile popup.
            HomeManageSingleton.Instance().homeManageModel.profileInfo.userName = HomeManageSingleton.Instance().friendUpdateParam.userName;
            userProfileParames.name.text = HomeManageSingleton.Instance().homeManageModel.profileInfo.userName;
        }

        public void OnCloseFindResultView(){ 

            SetFriendFindSearchCanvas(RootBaseModel.homeUiCanvas,false); 
        }

        public void GiveVitalityResult(){ 
            // After a gift, HomeView redraws its friend area from the stored friend list.
            GameObject.Find("HomeContextRoot").transform.FindChild("HomeView").GetComponent<HomeView>().homeViewFirendInitData();
        }
    }
}
