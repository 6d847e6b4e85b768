/*
 * Gathers references to option-related UI elements from six canvases on RootBaseModel into one
 * OptionParameters holder. These cover sound and handedness toggles, menu button labels, play
 * statistic titles and values, purchase details, the help panel and texts on notRalbenorCanvas.
 * OptionInit writes into the instance already held in optionParameters, so that field must be set
 * before the call. Every lookup runs again on each call, with no null checks, and replaces any
 * earlier reference.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root {
    public class HomeOptionBase : HomeBaseView {

        [SerializeField] protected OptionParameters optionParameters;

        /// <summary>
        /// Paths are fixed strings resolved with Transform.FindChild, which returns null when a
        /// path is missing. Entries that call GetComponent or .gameObject on the result need their
        /// path to exist, while plain Transform entries simply store null.
        /// </summary>
        protected void OptionInit()
        {

            // Each sound setting has an on entry and an off entry: the Front child is stored as on
            // and the Back child as off, under BGM, SE and Voice.
            optionParameters.bgmOnButton = RootBaseModel.optionCanvas.FindChild("Offset/Background/Center/CheckWindow/BGM/Cheack/Front");
            optionParameters.bgmOffButton = RootBaseModel.optionCanvas.FindChild("Offset/Background/Center/CheckWindow/BGM/Cheack/Back");
            optionParameters.seOnButton = RootBaseModel.optionCanvas.FindChild("Offset/Background/Center/CheckWindow/SE/Cheack/Front");
            optionParameters.seOffButton = RootBaseModel.optionCanvas.FindChild("Offset/Background/Center/CheckWindow/SE/Cheack/Back");
            optionParameters.voiceOnButton =
                RootBaseModel.optionCanvas.FindChild("Offset/Background/Center/CheckWindow/Voice/Cheack/Front");
            optionParameters.voiceOffButton =
                RootBaseModel.optionCanvas.FindChild("Offset/Background/Center/CheckWindow/Voice/Cheack/Back");

            // These are the label Text components of the four buttons, split between the Top and
            // Bottom button rows.
            optionParameters.helpButtonName =
                RootBaseModel.optionCanvas.FindChild("Offset/Background/Bottom/Buttons/Top/Help/Button/Text")
                    .GetComponent<Text>();
            optionParameters.tutorialButtonName =
                RootBaseModel.optionCanvas.FindChild("Offset/Background/Bottom/Buttons/Top/Tutorial/Button/Text")
                    .GetComponent<Text>();
            optionParameters.noticeButtonName =
                RootBaseModel.optionCanvas.FindChild("Offset/Background/Bottom/Buttons/Bottom/Notice/Button/Text")
                    .GetComponent<Text>();
            optionParameters.ralbenorButtonName =
                RootBaseModel.optionCanvas.FindChild("Offset/Background/Bottom/Buttons/Bottom/Ralbenor/Button/Text")
                    .GetComponent<Text>();
            // The logo is kept as a GameObject rather than a component, unlike the label texts
            // beside it.
            optionParameters.ralbenorButtonLogo =
                RootBaseModel.optionCanvas.FindChild("Offset/Background/Bottom/Buttons/Bottom/Ralbenor/Button/Image")
                    .gameObject;

            // otherParameters must be set first, because the twelve statistic lookups below search
            // under it rather than under a canvas. Calling .transform on a Transform returns that
            // same Transform.
            optionParameters.otherParameters =
                RootBaseModel.travelingDistanceCanvas.FindChild("Offset/Background/Bottom/Window").transform;
            // Each statistic has a title and a value under the same child name, Title/Text for the
            // heading and Pram/Text for the number; e.g. BestRecord/Title/Text and
            // BestRecord/Pram/Text. The playCount pair sits under PlayConut.
            optionParameters.bestRecordTitle =
                optionParameters.otherParameters.FindChild("BestRecord/Title/Text").GetComponent<Text>();
            optionParameters.maximumDistanceTitle =
                optionParameters.otherParameters.FindChild("MaximumDistance/Title/Text").GetComponent<Text>();
            optionParameters.getPointTitle =
                optionParameters.otherParameters.FindChild("GetPoint/Title/Text").GetComponent<Text>();
            optionParameters.playCountTitle =
                optionParameters.otherParameters.FindChild("PlayConut/Title/Text").GetComponent<Text>();
            optionParameters.successTrickTitle =
                optionParameters.otherParameters.FindChild("BestTrick/Title/Text").GetComponent<Text>();
            optionParameters.getGoldTitle =
                optionParameters.otherParameters.FindChild("GetGold/Title/Text").GetComponent<Text>();

            // This comes from purchaseInformationCanvas even though it sits among the statistic
            // lookups. Its place in the sequence does not matter, because it does not depend on
            // otherParameters.
            optionParameters.freeStarButton =
                RootBaseModel.purchaseInformationCanvas.FindChild("Offset/Background/Bottom/Buttons/FreeStar");
            optionParameters.bestRecord =
                optionParameters.otherParameters.FindChild("BestRecord/Pram/Text").GetComponent<Text>();
            optionParameters.maximumDistance =
                optionParameters.otherParameters.FindChild("MaximumDistance/Pram/Text").GetComponent<Text>();
            optionParameters.getPoint = optionParameters.otherParameters.FindChild("GetPoint/Pram/Text").GetComponent<Text>();
            optionParameters.playCount =
                optionParameters.otherParameters.FindChild("PlayConut/Pram/Text").GetComponent<Text>();
            optionParameters.successTrick =
                optionParameters.otherParameters.FindChild("BestTrick/Pram/Text").GetComponent<Text>();
            optionParameters.getGold =
                optionParameters.otherParameters.FindChild("GetGold/Pram/Text").GetComponent<Text>();

            // Purchase window texts: the item name, the info line, and two title and value pairs
            // under Item/Buy and Item/Free, stored as compensation and freeCharge with their Pram
            // partners.
            optionParameters.itemName =
                RootBaseModel.purchaseInformationCanvas.FindChild("Offset/Background/Center/Window/Item/Name/Text")
                    .GetComponent<Text>();
            optionParameters.buyInfoTitle =
                RootBaseModel.purchaseInformationCanvas.FindChild("Offset/Background/Center/Info").GetComponent<Text>();
            optionParameters.compensation =
                RootBaseModel.purchaseInformationCanvas.FindChild(
                    "Offset/Background/Center/Window/Item/Buy/Title")
                    .GetComponent<Text>();
            optionParameters.compensationPram =
                RootBaseModel.purchaseInformationCanvas.FindChild("Offset/Background/Center/Window/Item/Buy/Pram")
                    .GetComponent<Text>();
            optionParameters.freeCharge =
                RootBaseModel.purchaseInformationCanvas.FindChild(
                    "Offset/Background/Center/Window/Item/Free/Title")
                    .GetComponent<Text>();
            optionParameters.freeChargePram =
                RootBaseModel.purchaseInformationCanvas.FindChild("Offset/Background/Center/Window/Item/Free/Pram")
                    .GetComponent<Text>();

            optionParameters.myInvitationId =
                RootBaseModel.purchaseInformationCanvas.FindChild("Offset/Background/Center/MyAccontId/Number")
                    .GetComponent<Text>();

            // From helpCanvas come the inquiry button label and the web view panel.
            optionParameters.inquiryButtonText =
                RootBaseModel.helpCanvas.FindChild("Offset/Background/Center/Left/InquiryButton/Text")
                    .GetComponent<Text>();
            // The as cast gives null instead of throwing when the found Transform is not a
            // RectTransform, and also when FindChild found nothing.
            optionParameters.webviewDisplayPanel =
                RootBaseModel.helpCanvas.FindChild(
                    "Offset/Background/Center/Right/WebViewWindow/WebviewDisplayPanel") as RectTransform;

            // These texts come from notRalbenorCanvas.
            optionParameters.noticeText = RootBaseModel.notRalbenorCanvas.FindChild("Offset/Background/Contents/Notice/Image/Text").GetComponent<Text>(); 
            optionParameters.signUpText = RootBaseModel.notRalbenorCanvas.FindChild("Offset/Background/Contents/SignUp/Button/Text").GetComponent<Text>();
            optionParameters.titleText = RootBaseModel.notRalbenorCanvas.FindChild("Offset/Background/Contents/Description/Window/TitleText").GetComponent<Text>();
            optionParameters.descriptionText = RootBaseModel.notRalbenorCanvas.FindChild("Offset/Background/Contents/Description/Window/DescriptionText").GetComponent<Text>();
            optionParameters.alertText = RootBaseModel.notRalbenorCanvas.FindChild("Offset/Background/Contents/Description/Window/AlertText").GetComponent<Text>();

            // Handedness toggles follow the same pattern as the sound toggles, with Front as on
            // and Back as off, under Left and Right.
            optionParameters.leftButtonOn = RootBaseModel.handednessSettingCanvas.FindChild("Offset/Background/Center/Window/Left/Cheack/Front");
            optionParameters.leftButtonOff = RootBaseModel.handednessSettingCanvas.FindChild("Offset/Background/Center/Window/Left/Cheack/Back");
            optionParameters.rifhtButtonOn = RootBaseModel.handednessSettingCanvas.FindChild("Offset/Background/Center/Window/Right/Cheack/Front");
            optionParameters.rifhtButtonOff = RootBaseModel.handednessSettingCanvas.FindChild("Offset/Background/Center/Window/Right/Cheack/Back");


        }

        /// <summary>
        /// A plain holder of public fields, grouped by screen, and OptionInit assigns every one of
        /// them. Because it is nested and protected, only HomeOptionBase and its subclasses can
        /// name the type.
        /// </summary>
        protected class OptionParameters
        {
            /// <summary>
            /// On and off pairs for each toggle; OptionInit binds on to a Front child and off to a
            /// Back child.
            /// </summary>
            public Transform bgmOnButton;
            public Transform bgmOffButton;
            public Transform seOnButton;
            public Transform seOffButton;
            public Transform leftButtonOn;
            public Transform leftButtonOff;
            public Transform rifhtButtonOn;
            public Transform rifhtButtonOff;
            public Transform voiceOnButton;
            public Transform voiceOffButton;

            public Text helpButtonName;
            public Text tutorialButtonName;
            public Text noticeButtonName;
            public Text ralbenorButtonName;
            public GameObject ralbenorButtonLogo;

            /// <summary>
            /// Root of the statistics window on travelingDistanceCanvas; the title and value Text
            /// fields below are found relative to it.
            /// </summary>
            public Transform otherParameters;
            public Text bestRecordTitle;
            public Text maximumDistanceTitle;
            public Text getPointTitle;
            public Text playCountTitle;
            public Text successTrickTitle;
            public Text getGoldTitle;

            public Text bestRecord;
            public Text maximumDistance;
            public Text getPoint;
            public Text playCount;
            public Text successTrick;
            public Text getGold;

            public Text itemName;
            public Text buyInfoTitle;
            public Text compensation;
            public Text freeCharge;
            public Text compensationPram;
            public Text freeChargePram;

            public Text myInvitationId;

            public Transform freeStarButton;

            public Text inquiryButtonText;
            public RectTransform webviewDisplayPanel;

            public Text noticeText;
            public Text signUpText;
            public Text titleText;
            public Text descriptionText;
            public Text alertText;

        }

    }
}
