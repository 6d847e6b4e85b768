/*
 * Builds and drives the friend popups of the home screen. It caches Text, Image and Transform
 * references found by fixed paths under the canvases held in RootBaseModel, fills their static
 * captions through LabelUtils, and switches which canvases and buttons are active. HomeFriendInit
 * fills the caches and has to run before any method that dereferences them, such as setInfoType,
 * setMessageShow or FriendFindResultViewInitData. Friend data comes from HomeManageSingleton: the
 * friend list is checked against a limit of 15, and the friend-find list feeds the search result
 * rows. setMessageShow records the popup kind in messageType so that OnClosePopUpMessage can
 * decide, when the popup closes, whether to re-enable the home canvas's raycaster or rebuild the
 * search results.
 */
using UnityEngine;
using UnityEngine.UI;
using Telravel.Http;
using Telravel.Unity.Http;
using Telravel.Json;
using Telravel.OpenAuth1;
using System.Linq;
using System.Collections.Generic;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Base for home views that show friend screens. Subclasses reach the cached reference groups
    /// through the protected fields below, and input behind a popup is blocked by turning off the
    /// GraphicRaycaster of the canvas underneath.
    /// </summary>
    public class HomeFriendViewBase : HomeViewBase
    {
        /// <summary>
        /// Content RectTransform of the search results, reassigned on each
        /// FriendFindResultViewInitData call before it is resized.
        /// </summary>
        protected RectTransform rectTrans;
        protected Transform FriendListWindow;
        protected Transform FriendScrollRect;
        protected FriendUpdateParam friendComParams = new FriendUpdateParam();
        /// <summary>
        /// Friend rows tracked by this view; DeleteInboxListUI empties it at the same time as it
        /// destroys the row objects.
        /// </summary>
        protected List<FriendShowModel> friendList = new List<FriendShowModel>();
        /// <summary>
        /// Created here, so InboxInit can fill its fields without the group itself being null.
        /// </summary>
        protected FriendParames friendParames = new FriendParames();
        /// <summary>
        /// Written by InboxInit and read by CheckInboxFriendMax, which puts the error text into
        /// errMessage.
        /// </summary>
        protected FriendErrPopUpParames friendErrPopUpParames = new FriendErrPopUpParames();
        protected UserProfile infoType;
        /// <summary>
        /// This group and the four after it are not created in this class; each must already hold
        /// an instance before HomeFriendInit runs, because the Init methods read and set their
        /// fields directly.
        /// </summary>
        protected UserProfileParames userProfileParames;
        protected UserReNameParames userReNameParames;
        protected UserReNameResultsParames userReNameResultsParames;
        protected FriendPopUpParames friendPopUpParames;
        /// <summary>
        /// Kinds of popup that setMessageShow can show; the chosen value is kept in messageType so
        /// that closing the popup can act on it.
        /// </summary>
        public enum FriendMessageType
        {
            /// <summary>
            /// setMessageShow changes no UI for None, and OnClosePopUpMessage then only hides the
            /// popup.
            /// </summary>
            None,
            ApplySuccess,
            SelfFriendNumMax,
            TargetFriendNumMax,
            TargetNotFind,
            TargetDeleleConfirm, //削除確認のみ
            /// <summary>
            /// setMessageShow has no branch for this value, but OnClosePopUpMessage still
            /// re-enables the home raycaster when it is stored.
            /// </summary>
            TargetDeleleConfirmOK, //削除確認OK
        }
        /// <summary>
        /// Set only by setMessageShow in this class and read by OnClosePopUpMessage; it keeps its
        /// last value until the next setMessageShow call.
        /// </summary>
        public FriendMessageType messageType;
        protected FriendSearchParames friendSearchParames;

        /// <summary>
        /// Returns false and shows the error canvas when the stored friend list already holds 15 or
        /// more entries. For example, 15 friends are blocked while 14 return true. Before the error
        /// canvas appears, the friend main canvas raycaster is disabled so taps cannot reach the
        /// list behind it.
        /// </summary>
        public bool CheckInboxFriendMax(string userId)
        {
            if (HomeManageSingleton.Instance().homeManageModel.friendShowInfo.friendList.Count >= 15)
            {
                // errMessage is cached by InboxInit, so HomeFriendInit must have run before this
                // check can show the error.
                friendErrPopUpParames.errMessage.text = LabelUtils.GetLabel("Friend_00000003");
                RootBaseModel.friendMainCanvas.GetComponent<GraphicRaycaster>().enabled = false;
                ComponentUtils.SetActiveTransform(RootBaseModel.friendErrorCanvas, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each lookup runs only while its field is null, so repeated calls reuse the cached
        /// references and search the hierarchy at most once per field. Paths are relative to
        /// userProfileCanvas. If a node is renamed, FindChild returns null and the GetComponent
        /// call on the same line throws.
        /// </summary>
        protected void HomeFriendInit()
        {
            if (userProfileParames.rank == null)
            {
                userProfileParames.rank = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Contents/Top/Icon/Image/Text").GetComponent<Text>();
            }
            if (userProfileParames.name == null)
            {
                userProfileParames.name = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Contents/Top/UserInfo/Name").GetComponent<Text>();
            }
            if (userProfileParames.friendNum == null)
            {
                userProfileParames.friendNum = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Contents/Top/UserInfo/Friend/Pram").GetComponent<Text>();
            }
            if (userProfileParames.lastLoginDay == null)
            {
                userProfileParames.lastLoginDay = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Contents/Top/Day/Text").GetComponent<Text>();
            }
            if (userProfileParames.highScore == null)
            {
                userProfileParames.highScore = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Contents/Bottom/Pram/HighScore/Title/Point").GetComponent<Text>();
            }
            if (userProfileParames.className == null)
            {
                userProfileParames.className = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Contents/Bottom/Pram/Class/Title/Name").GetComponent<Text>();
            }
            if (userProfileParames.machineName == null)
            {
                userProfileParames.machineName = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Contents/Bottom/Pram/MachineName/Text").GetComponent<Text>();
            }
            if (userProfileParames.rarity == null)
            {
                // Kept as a Transform rather than a Text; UserProfileLanguageProcessing fetches
                // the Text component from it when it writes the caption.
                userProfileParames.rarity = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Contents/Bottom/Pram/RarityLv/Rarity");
            }
            if (userProfileParames.lv == null)
            {
                userProfileParames.lv = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Contents/Bottom/Pram/RarityLv/Lv/Pram").GetComponent<Text>();
            }
            if (userProfileParames.id == null)
            {
                userProfileParames.id = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Contents/Bottom/Pram/RarityLv/Id/Pram").GetComponent<Text>();
            }
            if (userProfileParames.machineImage == null)
            {
                userProfileParames.machineImage = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Contents/Bottom/Pram/modelData/back/Image").GetComponent<Image>();
            }
            if (userProfileParames.charaImage == null)
            {
                userProfileParames.charaImage = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Contents/CharaImage/Image").GetComponent<Image>();
            }
            if (userProfileParames.leftcloseButton == null)
            {
                // The buttons are stored as Transforms so setInfoType can switch them on and off;
                // their captions are cached separately below.
                userProfileParames.leftcloseButton = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Buttons/LeftClose");
            }
            if (userProfileParames.midcloseButton == null)
            {
                userProfileParames.midcloseButton = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Buttons/MidClose");
            }
            if (userProfileParames.leftcloseButtonText == null)
            {
                userProfileParames.leftcloseButtonText = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Buttons/LeftClose/Button/Text").GetComponent<Text>();
            }
            if (userProfileParames.midcloseButtonText == null)
            {
                userProfileParames.midcloseButtonText = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Buttons/MidClose/Button/Text").GetComponent<Text>();
            }
            if (userProfileParames.applyButton == null)
            {
                userProfileParames.applyButton = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Buttons/Apply");
            }
            if (userProfileParames.deleteButton == null)
            {
                userProfileParames.deleteButton = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Buttons/Delete");
            }
            if (userProfileParames.changeButton == null)
            {
                userProfileParames.changeButton = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Buttons/Change");
            }
            if (userProfileParames.applyButtonText == null)
            {
                userProfileParames.applyButtonText = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Buttons/Apply/Button/Text").GetComponent<Text>();
            }
            if (userProfileParames.deleteButtonText == null)
            {
                userProfileParames.deleteButtonText = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Buttons/Delete/Button/Text").GetComponent<Text>();
            }
            if (userProfileParames.changeButtonText == null)
            {
                userProfileParames.changeButtonText = RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Buttons/Change/Button/Text").GetComponent<Text>();
            }

            // Order matters here. The sub-inits cache the references of the other canvases, and
            // InboxInit caches the error popup texts. UserProfileLanguageProcessing comes last
            // because it writes into the profile fields cached above.
            UserReNameInit();
            UserReNameResultsInit();
            FriendPopUpInit();
            
            FriendSearchInit();

            InboxInit();
            UserProfileLanguageProcessing();
        }

        /// <summary>
        /// Caches the parent of the friend rows and the two texts of the error popup, then writes
        /// the error popup's close caption.
        /// </summary>
        protected void InboxInit()
        {
            // Friend DaTa
            Transform FriendWindow = RootBaseModel.friendMainCanvas.FindChild("Offset/Background/Center");
            // ScrollRect
            if (friendParames.friendParent == null)
            {
                // Rows are created under this transform, and DeleteInboxListUI destroys its
                // children.
                friendParames.friendParent = FriendWindow.FindChild("FriendSearchWindow/Window/ScrollRect");
            }

            if (friendErrPopUpParames.errMessage == null)
            {
                friendErrPopUpParames.errMessage = RootBaseModel.friendErrorCanvas.FindChild("Offset/Background/Center/Window/Text").GetComponent<Text>();
            }
            if (friendErrPopUpParames.closeBtnName == null)
            {
                friendErrPopUpParames.closeBtnName = RootBaseModel.friendErrorCanvas.FindChild("Offset/Background/Bottom/Close/Button/Text").GetComponent<Text>();
            }
            // This runs outside the null checks, so the close caption is rewritten on every call
            // even when the references are already cached.
            friendErrPopUpParames.closeBtnName.text = LabelUtils.GetLabel("CommonButton_00000001");
        }

        /// <summary>
        /// Writes the fixed captions of the profile canvas and is public so it can be run again
        /// once HomeFriendInit has cached the fields. Both close buttons get the same label, since
        /// setInfoType shows only one of them at a time. The last three captions are looked up by
        /// path on every call instead of being cached.
        /// </summary>
        public void UserProfileLanguageProcessing()
        {
            userProfileParames.rarity.GetComponent<Text>().text = LabelUtils.GetLabel("Friend_00000013");
            userProfileParames.changeButtonText.text = LabelUtils.GetLabel("Friend_00000010");
            userProfileParames.leftcloseButtonText.text = LabelUtils.GetLabel("Friend_00000009");
            userProfileParames.applyButtonText.text = LabelUtils.GetLabel("Friend_00000024");
            userProfileParames.deleteButtonText.text = LabelUtils.GetLabel("Friend_00000025");
            userProfileParames.midcloseButtonText.text = LabelUtils.GetLabel("Friend_00000009");
            RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Contents/Bottom/Pram/RarityLv/Lv").GetComponent<Text>().text = LabelUtils.GetLabel("Friend_00000014");
            RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Contents/Bottom/Pram/HighScore/Title").GetComponent<Text>().text = LabelUtils.GetLabel("Friend_00000012");
            RootBaseModel.userProfileCanvas.FindChild("Offset/Background/Contents/Top/UserInfo/Friend").GetComponent<Text>().text = LabelUtils.GetLabel("Friend_00000011");

        }

        /// <summary>
        /// Caches the texts of the rename canvas with the same null-check pattern, then fills their
        /// captions.
        /// </summary>
        protected void UserReNameInit()
        {
            if (userReNameParames.placeholder == null)
            {
                userReNameParames.placeholder = RootBaseModel.userNameViewCanvas.FindChild("Offset/Background/Center/Window/Contents/NameInput/Input/InputField/Placeholder").GetComponent<Text>();
            }
            if (userReNameParames.newName == null)
            {
                userReNameParames.newName = RootBaseModel.userNameViewCanvas.FindChild("Offset/Background/Center/Window/Contents/NameInput/Input/InputField/Text").GetComponent<Text>();
            }
            if (userReNameParames.okButton == null)
            {
                // Holds the Text inside the OK button, not the button itself.
                userReNameParames.okButton = RootBaseModel.userNameViewCanvas.FindChild("Offset/Background/Bottom/Button/Text").GetComponent<Text>();
            }
            UserReNameLanguageProcessing();
        }

        /// <summary>
        /// Fills the rename dialog's captions and the current name. Because the name is read from
        /// profileInfo on each call, calling this again after a rename shows the updated name.
        /// </summary>
        public void UserReNameLanguageProcessing()
        {
            userReNameParames.okButton.text = LabelUtils.GetLabel("Friend_00000020");
            userReNameParames.placeholder.text = LabelUtils.GetLabel("Friend_00000018");

            RootBaseModel.userNameViewCanvas.FindChild("Offset/Background/Center/Window/Contents/TopInfo/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Friend_00000015");
            RootBaseModel.userNameViewCanvas.FindChild("Offset/Background/Center/Window/Contents/NowName/Title").GetComponent<Text>().text = LabelUtils.GetLabel("Friend_00000016");
            RootBaseModel.userNameViewCanvas.FindChild("Offset/Background/Center/Window/Contents/NameInput/Input/Title").GetComponent<Text>().text = LabelUtils.GetLabel("Friend_00000017");
            RootBaseModel.userNameViewCanvas.FindChild("Offset/Background/Center/Window/Contents/BottomInfo/Text").GetComponent<Text>().text = LabelUtils.GetLabel("Friend_00000019");
            // Shows the user name held in HomeManageSingleton's profile info, not the text typed
            // into the input field.
            RootBaseModel.userNameViewCanvas.FindChild("Offset/Background/Center/Window/Contents/NowName/Name").GetComponent<Text>().text = HomeManageSingleton.Instance().homeManageModel.profileInfo.userName;
        }

        /// <summary>
        /// Caches the texts of the rename result canvas, then fills its captions.
        /// </summary>
        protected void UserReNameResultsInit()
        {
            if (userReNameResultsParames.resultsUserName == null)
            {
                userReNameResultsParames.resultsUserName = RootBaseModel.userReNameResultsCanvas.FindChild("Offset/Background/Center/Window/Input/Name").GetComponent<Text>();
            }
            if (userReNameResultsParames.info == null)
            {
                userReNameResultsParames.info = RootBaseModel.userReNameResultsCanvas.FindChild("Offset/Background/Center/Window/BottomInfo").GetComponent<Text>();
            }
            if (userReNameResultsParames.changeButton == null)
            {
                // Like the rename OK button, this stores the button's Text component rather than
                // the button.
                userReNameResultsParames.changeButton = RootBaseModel.userReNameResultsCanvas.FindChild("Offset/Background/Bottom/Button/Text").GetComponent<Text>();
            }
            UserReNameResultsLanguageProcessing();
        }


        /// <summary>
        /// Writes the fixed captions of the rename result canvas; resultsUserName is not written
        /// here.
        /// </summary>
        public void UserReNameResultsLanguageProcessing()
        {
            userReNameResultsParames.info.text = LabelUtils.GetLabel("Friend_00000022");
            userReNameResultsParames.changeButton.text = LabelUtils.GetLabel("Friend_00000023");         
            RootBaseModel.userReNameResultsCanvas.FindChild("Offset/Background/Center/Window/TopInfo").GetComponent<Text>().text = LabelUtils.GetLabel("Friend_00000021");
            // Uses the same label key as the input title in UserReNameLanguageProcessing, so both
            // screens show the same heading for the name.
            RootBaseModel.userReNameResultsCanvas.FindChild("Offset/Background/Center/Window/Input/Info").GetComponent<Text>().text = LabelUtils.GetLabel("Friend_00000017");

        }

        /// <summary>
        /// Caches the parts of the shared friend popup. Some lookups start from references cached
        /// earlier in the same call, so the order of the checks matters. For example, friendText is
        /// found under friendTitle, which is found under subWindow.
        /// </summary>
        protected void FriendPopUpInit()
        {
            if (friendPopUpParames.info == null)
            {
                friendPopUpParames.info = RootBaseModel.friendPopUpCanvas.FindChild("Offset/Background/Center/Window/Info").GetComponent<Text>();
            }
            if (friendPopUpParames.subWindow == null)
            {
                friendPopUpParames.subWindow = RootBaseModel.friendPopUpCanvas.FindChild("Offset/Background/Center/SubWindow");
            }
            if (friendPopUpParames.friendTitle == null)
            {
                // Searches under subWindow, which must have been cached by the check just above.
                friendPopUpParames.friendTitle = friendPopUpParames.subWindow.FindChild("FriendTitle");
            }
            if (friendPopUpParames.invitationTitle == null)
            {
                friendPopUpParames.invitationTitle = friendPopUpParames.subWindow.FindChild("InvitationTitle");
            }
            if (friendPopUpParames.friendText == null)
            {
                friendPopUpParames.friendText = friendPopUpParames.friendTitle.FindChild("Pram").GetComponent<Text>();
            }
            if (friendPopUpParames.invitationText == null)
            {
                friendPopUpParames.invitationText = friendPopUpParames.invitationTitle.FindChild("Pram").GetComponent<Text>();
            }
            if (friendPopUpParames.okButton == null)
            {
                friendPopUpParames.okButton = RootBaseModel.friendPopUpCanvas.FindChild("Offset/Background/Bottom/OKButton");
            }
            if (friendPopUpParames.closeButton == null)
            {
                friendPopUpParames.closeButton = RootBaseModel.friendPopUpCanvas.FindChild("Offset/Background/Bottom/CloseButton");
            }
            if (friendPopUpParames.delButton == null)
            {
                friendPopUpParames.delButton = RootBaseModel.friendPopUpCanvas.FindChild("Offset/Background/Bottom/DeleteButton");
            }
            if (friendPopUpParames.okButtonText == null)
            {
                // The three button captions are found as the child named Text under each button
                // transform cached above.
                friendPopUpParames.okButtonText = friendPopUpParames.okButton.FindChild("Text").GetComponent<Text>();
            }
            if (friendPopUpParames.closeButtonText == null)
            {
                friendPopUpParames.closeButtonText = friendPopUpParames.closeButton.FindChild("Text").GetComponent<Text>();
            }
            if (friendPopUpParames.DelButtonText == null)
            {
                friendPopUpParames.DelButtonText = friendPopUpParames.delButton.FindChild("Text").GetComponent<Text>();
            }
        }


        /// <summary>
        /// Shows or hides the profile canvas depending on the screen it was opened from. Any
        /// UserProfile value not named in the branches changes nothing.
        /// </summary>
        protected void SetInboxUserProfileCanvas(Transform hidenRaycaster, UserProfile type, bool showFlag)
        {

            // From own info or the home view, the screen below stays visible, and only the
            // raycaster on hidenRaycaster is turned off while the profile is shown and back on
            // when it is hidden.
            if (type == UserProfile.fromSelfInfo)
            {
                ComponentUtils.SetActiveTransform(RootBaseModel.userProfileCanvas, showFlag);
                hidenRaycaster.GetComponent<GraphicRaycaster>().enabled = !showFlag;
            }
            else if (type == UserProfile.fromHomeView)
            {

                ComponentUtils.SetActiveTransform(RootBaseModel.userProfileCanvas, showFlag);
                hidenRaycaster.GetComponent<GraphicRaycaster>().enabled = !showFlag;

            }
            else if (type == UserProfile.fromInboxApply)
            {
                // From the inbox, the inbox root is hidden while the profile is open and shown
                // again when it closes; hidenRaycaster is not touched in this branch.
                ComponentUtils.SetActiveTransform(RootBaseModel.userProfileCanvas, showFlag);
                ComponentUtils.SetActiveTransform(RootBaseModel.InboxRoot, !showFlag);
            }
            else if (type == UserProfile.fromHomeFind)
            {
                // From a search result, the search canvas and the profile swap visibility the same
                // way as the inbox case.
                ComponentUtils.SetActiveTransform(RootBaseModel.userProfileCanvas, showFlag);
                ComponentUtils.SetActiveTransform(RootBaseModel.friendSearchCanvas, !showFlag);
            }
        }

        /// <summary>
        /// Enables the raycaster on hidenRaycaster whatever showFlag is, so hiding the search
        /// canvas also makes the screen below clickable again.
        /// </summary>
        protected void SetFriendFindSearchCanvas(Transform hidenRaycaster, bool showFlag)
        {
            ComponentUtils.SetActiveTransform(RootBaseModel.friendSearchCanvas, showFlag);
            hidenRaycaster.GetComponent<GraphicRaycaster>().enabled = true;
        }

        /// <summary>
        /// Caches the content transform that FriendFindResultViewInitData fills with result rows.
        /// </summary>
        protected void FriendSearchInit()
        {
            if (friendSearchParames.scrollRect == null)
            {
                friendSearchParames.scrollRect = RootBaseModel.friendSearchCanvas.FindChild("Offset/Background/Window/ScrollRect");
            }
        }

        /// <summary>
        /// Rebuilds the search result rows from friendFindList. The old rows are removed first. A
        /// non-empty list then produces one prefab row per model, while a null or empty list falls
        /// back to the not-found popup.
        /// </summary>
        public void FriendFindResultViewInitData()
        {

            // Object.Destroy takes effect at the end of the frame, so the children can be walked
            // and destroyed in the same loop.
            foreach (Transform child in friendSearchParames.scrollRect)
            {
                Destroy(child.gameObject);
            }

            List<FriendShowModel> models = HomeManageSingleton.Instance().homeManageModel.friendShowInfo.friendFindList;
            if (models != null && models.Count > 0)
            {
                // Passing homeUiCanvas here also re-enables that canvas's raycaster, because
                // SetFriendFindSearchCanvas always turns it on.
                SetFriendFindSearchCanvas(RootBaseModel.homeUiCanvas, true);
                GameObject data = null;
                rectTrans = friendSearchParames.scrollRect.GetComponent<RectTransform>();
                // Each row is given 110 units of height; for example, 4 results make the content
                // 440 tall. The width is kept as it was.
                rectTrans.sizeDelta = new Vector2(rectTrans.sizeDelta.x, models.Count * 110f);
                // Resets the content position so the list starts at its origin after every
                // rebuild.
                rectTrans.anchoredPosition = new Vector2(0, 0);
                foreach (FriendShowModel friendModel in models)
                {
                    data = Instantiate(Resources.Load("Prefabs/Friend/FriendFindData")) as GameObject;
                    // Passing false keeps the prefab's local position and scale relative to the
                    // new parent.
                    data.transform.SetParent(rectTrans, false);
                    // Each row's FriendFindDataHandle receives its model and fills the row from
                    // it.
                    data.GetComponent<FriendFindDataHandle>().InitFriendListParams(friendModel);
                }

            }
            else
            {
                // The home raycaster is re-enabled before the not-found popup is shown.
                RootBaseModel.homeUiCanvas.GetComponent<GraphicRaycaster>().enabled = true;
                setMessageShow(FriendMessageType.TargetNotFind);
            }
        }

        /// <summary>
        /// Picks the profile buttons for the screen that opened the profile. The left close button
        /// appears everywhere except the inbox, which uses the middle one instead. Apply appears
        /// only from search, change only from own info, and delete only from the home view. The
        /// parameter hides the infoType field, which this method leaves unchanged.
        /// </summary>
        public void setInfoType(UserProfile infoType)
        {
            ComponentUtils.SetActiveTransform(userProfileParames.leftcloseButton, infoType != UserProfile.fromInboxApply);
            ComponentUtils.SetActiveTransform(userProfileParames.midcloseButton, infoType == UserProfile.fromInboxApply);
            ComponentUtils.SetActiveTransform(userProfileParames.applyButton, infoType == UserProfile.fromHomeFind);
            ComponentUtils.SetActiveTransform(userProfileParames.changeButton, infoType == UserProfile.fromSelfInfo);
            ComponentUtils.SetActiveTransform(userProfileParames.deleteButton, infoType == UserProfile.fromHomeView);
        }


        /// <summary>
        /// Fills and shows the shared friend popup for the given kind and stores the kind in
        /// messageType first. None and TargetDeleleConfirmOK only store the value and change no UI.
        /// </summary>
        public void setMessageShow(FriendMessageType type)
        {
            messageType = type;
            // 申請成功
            if (type == FriendMessageType.ApplySuccess)
            {
                // The friend's name is taken from the singleton's friendUpdateParam, which the
                // caller must fill before showing this message.
                friendPopUpParames.info.text = HomeManageSingleton.Instance().friendUpdateParam.userName + LabelUtils.GetLabel("Friend_00000006");
                // Shows the current count against the fixed limit; for example, 7 friends read
                // "7/15" followed by the label.
                friendPopUpParames.friendText.text = HomeManageSingleton.Instance().homeManageModel.friendShowInfo.friendList.Count.ToString() + "/" +
                                                        15.ToString() + LabelUtils.GetLabel("Friend_00000001");
                friendPopUpParames.friendTitle.GetComponent<Text>().text = LabelUtils.GetLabel("Friend_00000002");
                friendPopUpParames.okButtonText.text = LabelUtils.GetLabel("Friend_00000020");
                ComponentUtils.SetActiveTransform(RootBaseModel.friendPopUpCanvas, true);
                ComponentUtils.SetActiveTransform(friendPopUpParames.subWindow, true);
                ComponentUtils.SetActiveTransform(friendPopUpParames.friendTitle, true);
                ComponentUtils.SetActiveTransform(friendPopUpParames.invitationTitle, false);
                ComponentUtils.SetActiveTransform(friendPopUpParames.closeButton, false);
                ComponentUtils.SetActiveTransform(friendPopUpParames.okButton, true);
                ComponentUtils.SetActiveTransform(friendPopUpParames.delButton, false);
                ComponentUtils.SetActiveTransform(friendPopUpParames.subWindow, true);
            }
            // 自分のフレンド数超過
            else if (type == FriendMessageType.SelfFriendNumMax)
            {
                friendPopUpParames.info.text = LabelUtils.GetLabel("Friend_00000003");
                // Always reads 15/15, because this case is shown when the own list has reached the
                // limit.
                friendPopUpParames.friendText.text = 15.ToString() + "/" + 15.ToString() +
                                                        LabelUtils.GetLabel("Friend_00000001");
                friendPopUpParames.friendTitle.GetComponent<Text>().text = LabelUtils.GetLabel("Friend_00000002");
                friendPopUpParames.okButtonText.text = LabelUtils.GetLabel("Friend_00000020");
                ComponentUtils.SetActiveTransform(RootBaseModel.friendPopUpCanvas, true);
                ComponentUtils.SetActiveTransform(friendPopUpParames.subWindow, true);
                ComponentUtils.SetActiveTransform(friendPopUpParames.friendTitle, true);
                ComponentUtils.SetActiveTransform(friendPopUpParames.invitationTitle, false);
                ComponentUtils.SetActiveTransform(friendPopUpParames.closeButton, false);
                ComponentUtils.SetActiveTransform(friendPopUpParames.okButton, true);
                ComponentUtils.SetActiveTransform(friendPopUpParames.delButton, false);
                ComponentUtils.SetActiveTransform(friendPopUpParames.subWindow, true);
            }
            // 相手のフレンド数超過
            else if (type == FriendMessageType.TargetFriendNumMax)
            {
                // Only the message and the OK button are shown; the subwindow with the friend
                // count is hidden.
                friendPopUpParames.info.text = LabelUtils.GetLabel("Friend_00000026");
                friendPopUpParames.okButtonText.text = LabelUtils.GetLabel("Friend_00000020");
                ComponentUtils.SetActiveTransform(RootBaseModel.friendPopUpCanvas, true);
                ComponentUtils.SetActiveTransform(friendPopUpParames.friendTitle, false);
                ComponentUtils.SetActiveTransform(friendPopUpParames.invitationTitle, false);
                ComponentUtils.SetActiveTransform(friendPopUpParames.closeButton, false);
                ComponentUtils.SetActiveTransform(friendPopUpParames.okButton, true);
                ComponentUtils.SetActiveTransform(friendPopUpParames.delButton, false);
                ComponentUtils.SetActiveTransform(friendPopUpParames.subWindow, false);
            }
            // 削除確認
            else if (type == FriendMessageType.TargetDeleleConfirm)
            {
                // Offers close and delete buttons and hides OK. The title children inside the
                // hidden subwindow keep whatever state the previous message left them in.
                friendPopUpParames.info.text = LabelUtils.GetLabel("Friend_00000027");
                friendPopUpParames.closeButtonText.text = LabelUtils.GetLabel("Friend_00000004");
                friendPopUpParames.DelButtonText.text = LabelUtils.GetLabel("Friend_00000020");
                ComponentUtils.SetActiveTransform(RootBaseModel.friendPopUpCanvas, true);
                ComponentUtils.SetActiveTransform(friendPopUpParames.subWindow, false);
                ComponentUtils.SetActiveTransform(friendPopUpParames.closeButton, true);
                ComponentUtils.SetActiveTransform(friendPopUpParames.delButton, true);
                ComponentUtils.SetActiveTransform(friendPopUpParames.okButton, false);
            }
            //　フレンド未発見
            else if (type == FriendMessageType.TargetNotFind)
            {
                // Shows the not-found message together with the user's own invite code, in place
                // of the friend count.
                ComponentUtils.SetActiveTransform(RootBaseModel.friendPopUpCanvas, true);
                friendPopUpParames.info.text = LabelUtils.GetLabel("Friend_00000005");
                friendPopUpParames.invitationTitle.GetComponent<Text>().text = LabelUtils.GetLabel("Friend_00000031");
                friendPopUpParames.invitationText.text = (HomeManageSingleton.Instance().homeManageModel.profileInfo.invitedCodeID);
                friendPopUpParames.closeButtonText.text = LabelUtils.GetLabel("Friend_00000009");
                ComponentUtils.SetActiveTransform(friendPopUpParames.closeButton, true);
                ComponentUtils.SetActiveTransform(friendPopUpParames.okButton, false);
                ComponentUtils.SetActiveTransform(friendPopUpParames.delButton, false);
                ComponentUtils.SetActiveTransform(friendPopUpParames.subWindow, true);
                ComponentUtils.SetActiveTransform(friendPopUpParames.friendTitle, false);
                ComponentUtils.SetActiveTransform(friendPopUpParames.invitationTitle, true);
            }

        }

        /// <summary>
        /// Hides the popup, then restores input or the search list according to messageType.
        /// </summary>
        public void OnClosePopUpMessage()
        {
            ComponentUtils.SetActiveTransform(RootBaseModel.friendPopUpCanvas, false);
            // For these kinds the popup was shown over the home screen, so its raycaster is
            // enabled again. SelfFriendNumMax and None change no raycaster here.
            if (messageType == FriendMessageType.TargetDeleleConfirmOK ||
                messageType == FriendMessageType.TargetNotFind ||
                messageType == FriendMessageType.TargetDeleleConfirm ||
                messageType == FriendMessageType.TargetFriendNumMax)
            {
                RootBaseModel.homeUiCanvas.GetComponent<GraphicRaycaster>().enabled = true;
            }

            // After a successful application, the applied user is taken out of the search results
            // so they cannot be applied to again.
            if (messageType == FriendMessageType.ApplySuccess)
            {
                List<FriendShowModel> models = HomeManageSingleton.Instance().homeManageModel.friendShowInfo.friendFindList;
                // Matches on the userId in friendUpdateParam; only the first matching entry is
                // removed.
                var deleteItem = models.FirstOrDefault(x=> x.userInfo.userId == HomeManageSingleton.Instance().friendUpdateParam.userId);
                if (deleteItem != null)
                {
                    models.Remove(deleteItem);
                }
                // If other results remain, the search canvas is shown again and its rows are
                // rebuilt from the shortened list.
                if (models.Count > 0)
                {
                    ComponentUtils.SetActiveTransform(RootBaseModel.friendSearchCanvas, true);
                    FriendFindResultViewInitData();
                }
                else
                {
                    // When nothing remains, the search canvas stays hidden and input returns to
                    // the home screen.
                    RootBaseModel.homeUiCanvas.GetComponent<GraphicRaycaster>().enabled = true;
                }
            }
        }


        /// <summary>
        /// Clears the tracked friend list and destroys every row under friendParent; the type
        /// argument does not change what is removed.
        /// </summary>
        public void DeleteInboxListUI(string type)
        {
            if (friendList.Count > 0)
            {
                friendList.Clear();
            }

            // Destroy is deferred to the end of the frame, so walking the children while
            // destroying them is fine.
            foreach (Transform child in friendParames.friendParent)
            {
                if (child != null)
                {
                    Destroy(child.gameObject);
                }
            }
        }

        /// <summary>
        /// References for the inbox friend list. The code here assigns only friendParent; the other
        /// fields are left to be filled elsewhere.
        /// </summary>
        protected class FriendParames
        {
            public Transform friendParent;
            public Transform scrollbar;
            public Button frontPageButton;
            public Image frontPageImage;
            public Text pageFooter;
            public Button nextPageButton;
            public Image nextPageImage;
            public Text notice;
            public Transform presentCountIcon;
            public Text presentCountText;
            public Transform friendCountIcon;
            public Text friendCountText;
        }

        /// <summary>
        /// The two texts of the friend error popup, cached by InboxInit.
        /// </summary>
        protected class FriendErrPopUpParames
        {
            public Text errMessage;
            public Text closeBtnName;
        }

        /// <summary>
        /// References of the user profile canvas filled by HomeFriendInit. The button Transforms
        /// are switched by setInfoType, and their captions are set by
        /// UserProfileLanguageProcessing.
        /// </summary>
        protected class UserProfileParames
        {
            public Text rank;
            public Text name;
            public Text friendNum;
            public Text lastLoginDay;
            public Text highScore;
            public Text className;
            public Text machineName;
            public Transform rarity;
            public Text lv;
            public Text id;
            public Image machineImage;
            public Image charaImage;
            public Text leftcloseButtonText;
            public Text midcloseButtonText;
            public Text applyButtonText;
            public Text deleteButtonText;
            public Text changeButtonText;
            public Transform leftcloseButton;
            public Transform midcloseButton;
            public Transform applyButton;
            public Transform deleteButton;
            public Transform changeButton;
        }

        /// <summary>
        /// Texts of the rename canvas cached by UserReNameInit; okButton is the Text inside the
        /// button.
        /// </summary>
        protected class UserReNameParames
        {
            public Text placeholder;
            public Text newName;
            public Text okButton;
        }

        /// <summary>
        /// Texts of the rename result canvas cached by UserReNameResultsInit; changeButton is the
        /// Text inside the button.
        /// </summary>
        protected class UserReNameResultsParames
        {
            public Text resultsUserName;
            public Text info;
            public Text changeButton;
        }

        /// <summary>
        /// Parts of the shared friend popup cached by FriendPopUpInit and switched by
        /// setMessageShow.
        /// </summary>
        protected class FriendPopUpParames
        {
            public Text info;
            public Transform subWindow;
            public Transform friendTitle;
            public Transform invitationTitle;
            public Transform closeButton;
            public Transform okButton;
            public Transform delButton;
            public Text friendText;
            public Text invitationText;
            public Text okButtonText;
            public Text closeButtonText;
            public Text DelButtonText;
        }

        /// <summary>
        /// Holds the content transform that receives the search result rows.
        /// </summary>
        protected class FriendSearchParames
        {
            public Transform scrollRect;
        }

    }
}
