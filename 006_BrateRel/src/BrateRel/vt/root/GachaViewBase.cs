/*
 * Finds and keeps the UI pieces of three gacha selection screens (normal, premium and event) and
 * decides what happens when the player picks a draw. GachaInit runs once the canvases exist and
 * fills each holder field that is still null by searching child paths under the canvases that
 * RootBaseModel exposes. setBuyPopUpParameter then checks the request against inventory caps and
 * the player's currency, using the two flag fields to carry results between its steps. If the
 * checks fail, it shows a message or a lack dialog and stops clicks on the current canvas; if they
 * pass, it hides the selection screens and hands the request to the buy popup view. OnShopStart is
 * the callback that dialog receives, and it sends the player to the shop through the inherited
 * dispatcher.
 */
using System;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Gacha selection view that stores widget references per screen and runs the pre-purchase
    /// checks; the dispatcher used by OnShopStart comes from the GachaBaseView base.
    /// </summary>
    public class GachaViewBase : GachaBaseView
    {
        /// <summary>
        /// Holds the normal screen's price labels, buttons, free-draw controls and limited-tab
        /// timer; GachaInit finds each one under NormalGachaSelectCanvas.
        /// </summary>
        protected class NormalGacha
        {
            public Text oneTitleText;
            public Text onePointText;
            public Text elevenTitleText;
            public Text elevenPointText;
            public Text garageButtonText;
            public Transform oneButton;
            public Transform moreButton;
            public Transform freeButton;
            public Text freeButtonText;
            public Transform freeStarButton;
            public Transform eventTabButton;
            public Text eventTabTextTime;
        }
        /// <summary>
        /// Holds the premium screen's widgets, laid out as a grid of car/part × one/eleven ×
        /// regular button/FirstButton, plus the light node inside each FirstButton.
        /// </summary>
        protected class PremiumGacha
        {
            public Text carOneTitleText;
            public Text carOnePointText;
            public Text partOneTitleText;
            public Text partOnePointText;
            public Text carElevenTitleText;
            public Text carElevenPointText;
            public Text partElevenTitleText;
            public Text partElevenPointText;
            public Text carOneFirstTitleText;
            public Text partOneFirstTitleText;
            public Text carElevenFirstTitleText;
            public Text partElevenFirstTitleText;
            public Transform carOneNormal;
            public Transform carElevenNormal;
            public Transform partOneNormal;
            public Transform partElevenNormal;
            public Transform carOneFirst;
            public Transform carElevenFirst;
            public Transform partOneFirst;
            public Transform partElevenFirst;
            public Transform carOneLight;
            public Transform carElevenLight;
            public Transform partOneLight;
            public Transform partElevenLight;
            public Text garageButtonText;
            public Transform freeStarButton;
            public Transform eventTabButton;
            public Text eventTabTextTime;
        }

        /// <summary>
        /// Holds the event screen's widgets in two layouts: the "Two" subtree has separate car and
        /// part columns (the MP fields), and the "One" subtree has a single column (the Single
        /// fields and the mop buttons).
        /// </summary>
        protected class EventGacha
        {
            public Transform eventTabButton;
            public Text eventTabTextTime;
            public Text carOneTitleTextMP;
            public Text carOnePointTextMP;
            public Text partOneTitleTextMP;
            public Text partOnePointTextMP;
            public Text carElevenTitleTextMP;
            public Text carElevenPointTextMP;
            public Text partElevenTitleTextMP;
            public Text partElevenPointTextMP;
            public Text OneTitleTextSingle;
            public Text OnePointTextSingle;
            public Text ElevenTitleTextSingle;
            public Text ElevenPointTextSingle;
            public Transform MachineAndParts;
            public Transform MachineOrParts;
            public Text garageButtonText;
            public Button mopOneButton;
            public Button mopElevenButton;
        }

        /// <summary>
        /// Set when a parts or machine cap blocks the request; the final branch of
        /// setBuyPopUpParameter reads it to choose between opening the buy popup and blocking the
        /// canvas.
        /// </summary>
        protected bool maxCountOut = false;
        /// <summary>
        /// Set when the player cannot pay; it is cleared again in the blocking branch so the next
        /// request begins its currency check from false.
        /// </summary>
        protected bool maxGoldLess = false;

        /// <summary>
        /// Created with new so GachaInit can assign into the holder without a null check on the
        /// holder itself; fields left null after serialization are looked up at runtime.
        /// </summary>
        [SerializeField]
        protected NormalGacha normalGacha = new NormalGacha();
        [SerializeField]
        protected PremiumGacha premiumGacha = new PremiumGacha();
        [SerializeField]
        protected EventGacha eventGacha = new EventGacha();
        
        public enum TutorialValue
        {
            Off = 0,
            On = 1
        }

        /// <summary>
        /// Fills only the references that are still null, so a value set in the inspector or by an
        /// earlier call is kept, and calling this again costs no new searches. Each path is read
        /// relative to its canvas root, so renaming a node in the prefab makes the lookup return
        /// null and the GetComponent call that follows fails.
        /// </summary>
        protected void GachaInit(){
            if (normalGacha.oneTitleText == null) {
                // The price label of the single draw is the Number node under One/Button; its
                // point icon text is under Icon/Point. The eleven-draw fields below follow the
                // same shape under More.
                normalGacha.oneTitleText = RootBaseModel.NormalGachaSelectCanvas.FindChild("Offset/Background/Center/Window/Price/One/Button/Number").GetComponent<Text>();
            }
            if (normalGacha.onePointText == null) {
                normalGacha.onePointText = RootBaseModel.NormalGachaSelectCanvas.FindChild("Offset/Background/Center/Window/Price/One/Button/Icon/Point").GetComponent<Text>();
            }
            if (normalGacha.elevenTitleText == null) {
                normalGacha.elevenTitleText = RootBaseModel.NormalGachaSelectCanvas.FindChild("Offset/Background/Center/Window/Price/More/Button/Number").GetComponent<Text>();
            }
            if (normalGacha.elevenPointText == null) {
                normalGacha.elevenPointText = RootBaseModel.NormalGachaSelectCanvas.FindChild("Offset/Background/Center/Window/Price/More/Button/Icon/Point").GetComponent<Text>();
            }
            if (normalGacha.garageButtonText == null) {
                normalGacha.garageButtonText = RootBaseModel.NormalGachaSelectCanvas.FindChild("Offset/Background/Bottom/Garage/Button/Text").GetComponent<Text>();
            }
            // Button fields keep the Transform of the One, More and Free containers rather than a
            // component, so callers can switch whole groups on or off.
            if (normalGacha.oneButton == null) {
                normalGacha.oneButton = RootBaseModel.NormalGachaSelectCanvas.FindChild("Offset/Background/Center/Window/Price/One");
            }
            if (normalGacha.moreButton == null) {
                normalGacha.moreButton = RootBaseModel.NormalGachaSelectCanvas.FindChild("Offset/Background/Center/Window/Price/More");
            }
            if (normalGacha.freeButton == null) {
                normalGacha.freeButton = RootBaseModel.NormalGachaSelectCanvas.FindChild("Offset/Background/Center/Window/Free");
            }
            if (normalGacha.freeButtonText == null) {
                // Reads a Text from the Free node itself, the same node stored as freeButton just
                // above, so that node must carry a Text component.
                normalGacha.freeButtonText = RootBaseModel.NormalGachaSelectCanvas.FindChild("Offset/Background/Center/Window/Free").GetComponent<Text>();
            }
            if (normalGacha.freeStarButton == null) {
                // The free-star button and the limited tab come from the same relative paths on
                // the premium canvas as well, so the normal and premium screens share that part of
                // their layout.
                normalGacha.freeStarButton = RootBaseModel.NormalGachaSelectCanvas.FindChild("Offset/Background/Bottom/FreeStarButton");
            }
            if (normalGacha.eventTabButton == null) {
                normalGacha.eventTabButton = RootBaseModel.NormalGachaSelectCanvas.FindChild("Offset/Background/Top/TabButton/Limited");
            }
            if (normalGacha.eventTabTextTime == null) {
                // The countdown label of the limited tab sits at Timer/Time/Pram; the premium and
                // event canvases use this same path.
                normalGacha.eventTabTextTime = RootBaseModel.NormalGachaSelectCanvas.FindChild("Offset/Background/Top/TabButton/Limited/Button/Timer/Time/Pram").GetComponent<Text>();
            }
            // Premium point labels sit under Icon/Text, while the normal canvas uses Icon/Point;
            // keep this difference when editing either prefab.
            if (premiumGacha.carOneTitleText == null) {
                premiumGacha.carOneTitleText = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/CarGacha/Image/Buttons/One/Button/Number").GetComponent<Text>();
            }
            if (premiumGacha.carOnePointText == null) {
                premiumGacha.carOnePointText = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/CarGacha/Image/Buttons/One/Button/Icon/Text").GetComponent<Text>();
            }
            if (premiumGacha.partOneTitleText == null) {
                premiumGacha.partOneTitleText = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/PartGacha/Image/Buttons/One/Button/Number").GetComponent<Text>();
            }
            if (premiumGacha.partOnePointText == null) {
                premiumGacha.partOnePointText = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/PartGacha/Image/Buttons/One/Button/Icon/Text").GetComponent<Text>();
            }
            if (premiumGacha.carElevenTitleText == null) {
                premiumGacha.carElevenTitleText = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/CarGacha/Image/Buttons/More/Button/Number").GetComponent<Text>();
            }
            if (premiumGacha.carElevenPointText == null) {
                premiumGacha.carElevenPointText = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/CarGacha/Image/Buttons/More/Button/Icon/Text").GetComponent<Text>();
            }
            if (premiumGacha.partElevenTitleText == null) {
                premiumGacha.partElevenTitleText = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/PartGacha/Image/Buttons/More/Button/Number").GetComponent<Text>();
            }
            if (premiumGacha.partElevenPointText == null) {
                premiumGacha.partElevenPointText = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/PartGacha/Image/Buttons/More/Button/Icon/Text").GetComponent<Text>();
            }
            // FirstButton is a second button next to Button in every premium slot, and each has
            // its own Number label; the code that uses these fields picks which button to show.
            if (premiumGacha.carOneFirstTitleText == null) {
                premiumGacha.carOneFirstTitleText = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/CarGacha/Image/Buttons/One/FirstButton/Number").GetComponent<Text>();
            }
            if (premiumGacha.carElevenFirstTitleText == null) {
                premiumGacha.carElevenFirstTitleText = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/CarGacha/Image/Buttons/More/FirstButton/Number").GetComponent<Text>();
            }
            if (premiumGacha.partOneFirstTitleText == null) {
                premiumGacha.partOneFirstTitleText = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/PartGacha/Image/Buttons/One/FirstButton/Number").GetComponent<Text>();
            }
            if (premiumGacha.partElevenFirstTitleText == null) {
                premiumGacha.partElevenFirstTitleText = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/PartGacha/Image/Buttons/More/FirstButton/Number").GetComponent<Text>();
            }
            // These four Transforms are the regular Button nodes, stored so they can be toggled
            // against their FirstButton counterparts.
            if (premiumGacha.carOneNormal == null) {
                premiumGacha.carOneNormal = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/CarGacha/Image/Buttons/One/Button");
            }
            if (premiumGacha.carElevenNormal == null) {
                premiumGacha.carElevenNormal = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/CarGacha/Image/Buttons/More/Button");
            }
            if (premiumGacha.partOneNormal == null) {
                premiumGacha.partOneNormal = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/PartGacha/Image/Buttons/One/Button");
            }
            if (premiumGacha.partElevenNormal == null) {
                premiumGacha.partElevenNormal = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/PartGacha/Image/Buttons/More/Button");
            }
            if (premiumGacha.carOneFirst == null) {
                premiumGacha.carOneFirst = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/CarGacha/Image/Buttons/One/FirstButton");
            }
            if (premiumGacha.carElevenFirst == null) {
                premiumGacha.carElevenFirst = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/CarGacha/Image/Buttons/More/FirstButton");
            }
            if (premiumGacha.partOneFirst == null) {
                premiumGacha.partOneFirst = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/PartGacha/Image/Buttons/One/FirstButton");
            }
            if (premiumGacha.partElevenFirst == null) {
                premiumGacha.partElevenFirst = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/PartGacha/Image/Buttons/More/FirstButton");
            }
            // The light nodes lie deep inside each FirstButton (Font/Text/light), so they are only
            // visible while their parent FirstButton is active.
            if (premiumGacha.carOneLight == null) {
                premiumGacha.carOneLight = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/CarGacha/Image/Buttons/One/FirstButton/Font/Text/light");
            }
            if (premiumGacha.carElevenLight == null) {
                premiumGacha.carElevenLight = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/CarGacha/Image/Buttons/More/FirstButton/Font/Text/light");
            }
            if (premiumGacha.partOneLight == null) {
                premiumGacha.partOneLight = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/PartGacha/Image/Buttons/One/FirstButton/Font/Text/light");
            }
            if (premiumGacha.partElevenLight == null) {
                premiumGacha.partElevenLight = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Center/Window/PartGacha/Image/Buttons/More/FirstButton/Font/Text/light");
            }
            // Garage label paths are the same on all three canvases (Bottom/Garage/Button/Text);
            // each holder still keeps its own copy because each canvas has its own instance.
            if (premiumGacha.garageButtonText == null) {
                premiumGacha.garageButtonText = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Bottom/Garage/Button/Text").GetComponent<Text>();
            }
            if (premiumGacha.freeStarButton == null) {
                premiumGacha.freeStarButton = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Bottom/FreeStarButton");
            }
            if (premiumGacha.eventTabButton == null) {
                premiumGacha.eventTabButton = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Top/TabButton/Limited");
            }
            if (premiumGacha.eventTabTextTime == null) {
                premiumGacha.eventTabTextTime = RootBaseModel.PremiumGachaSelectCanvas.FindChild("Offset/Background/Top/TabButton/Limited/Button/Timer/Time/Pram").GetComponent<Text>();
            }

            // Event canvas lookups start here and use the same relative tab paths as the other two
            // screens.
            if (eventGacha.eventTabButton == null) {
                eventGacha.eventTabButton = RootBaseModel.EventGachaSelectCanvas.FindChild("Offset/Background/Top/TabButton/Limited");
            }
            if (eventGacha.eventTabTextTime == null) {
                eventGacha.eventTabTextTime = RootBaseModel.EventGachaSelectCanvas.FindChild("Offset/Background/Top/TabButton/Limited/Button/Timer/Time/Pram").GetComponent<Text>();
            }
            // The MP labels live under Window/Two, the two-column layout, and follow the premium
            // naming: Number for the price and Icon/Text for the points.
            if (eventGacha.carOneTitleTextMP == null) {
                eventGacha.carOneTitleTextMP = RootBaseModel.EventGachaSelectCanvas.FindChild("Offset/Background/Center/Window/Two/CarGacha/Image/Buttons/One/Button/Number").GetComponent<Text>();
            }
            if (eventGacha.carOnePointTextMP == null) {
                eventGacha.carOnePointTextMP = RootBaseModel.EventGachaSelectCanvas.FindChild("Offset/Background/Center/Window/Two/CarGacha/Image/Buttons/One/Button/Icon/Text").GetComponent<Text>();
            }
            if (eventGacha.partOneTitleTextMP == null) {
                eventGacha.partOneTitleTextMP = RootBaseModel.EventGachaSelectCanvas.FindChild("Offset/Background/Center/Window/Two/PartGacha/Image/Buttons/One/Button/Number").GetComponent<Text>();
            }
            if (eventGacha.partOnePointTextMP == null) {
                eventGacha.partOnePointTextMP = RootBaseModel.EventGachaSelectCanvas.FindChild("Offset/Background/Center/Window/Two/PartGacha/Image/Buttons/One/Button/Icon/Text").GetComponent<Text>();
            }
            if (eventGacha.carElevenTitleTextMP == null) {
                eventGacha.carElevenTitleTextMP = RootBaseModel.EventGachaSelectCanvas.FindChild("Offset/Background/Center/Window/Two/CarGacha/Image/Buttons/More/Button/Number").GetComponent<Text>();
            }
            if (eventGacha.carElevenPointTextMP == null) {
                eventGacha.carElevenPointTextMP = RootBaseModel.EventGachaSelectCanvas.FindChild("Offset/Background/Center/Window/Two/CarGacha/Image/Buttons/More/Button/Icon/Text").GetComponent<Text>();
            }
            if (eventGacha.partElevenTitleTextMP == null) {
                eventGacha.partElevenTitleTextMP = RootBaseModel.EventGachaSelectCanvas.FindChild("Offset/Background/Center/Window/Two/PartGacha/Image/Buttons/More/Button/Number").GetComponent<Text>();
            }
            if (eventGacha.partElevenPointTextMP == null) {
                eventGacha.partElevenPointTextMP = RootBaseModel.EventGachaSelectCanvas.FindChild("Offset/Background/Center/Window/Two/PartGacha/Image/Buttons/More/Button/Icon/Text").GetComponent<Text>();
            }
            // The Single labels live under Window/One/One and Window/One/More and use Icon/Point
            // like the normal screen.
            if (eventGacha.OneTitleTextSingle == null) {
                eventGacha.OneTitleTextSingle = RootBaseModel.EventGachaSelectCanvas.FindChild("Offset/Background/Center/Window/One/One/Button/Number").GetComponent<Text>();
            }
            if (eventGacha.OnePointTextSingle == null) {
                eventGacha.OnePointTextSingle = RootBaseModel.EventGachaSelectCanvas.FindChild("Offset/Background/Center/Window/One/One/Button/Icon/Point").GetComponent<Text>();
            }
            if (eventGacha.ElevenTitleTextSingle == null) {
                eventGacha.ElevenTitleTextSingle = RootBaseModel.EventGachaSelectCanvas.FindChild("Offset/Background/Center/Window/One/More/Button/Number").GetComponent<Text>();
            }
            if (eventGacha.ElevenPointTextSingle == null) {
                eventGacha.ElevenPointTextSingle = RootBaseModel.EventGachaSelectCanvas.FindChild("Offset/Background/Center/Window/One/More/Button/Icon/Point").GetComponent<Text>();
            }
            if (eventGacha.MachineAndParts == null) {
                // MachineAndParts is the root of the Two layout and MachineOrParts is the root of
                // the One layout; showing one or the other switches the event screen between the
                // two arrangements.
                eventGacha.MachineAndParts = RootBaseModel.EventGachaSelectCanvas.FindChild("Offset/Background/Center/Window/Two");
            }
            if (eventGacha.MachineOrParts == null) {
                eventGacha.MachineOrParts = RootBaseModel.EventGachaSelectCanvas.FindChild("Offset/Background/Center/Window/One");
            }
            if (eventGacha.mopOneButton == null) {
                // The mop fields take the Button component, not the Transform, so callers can
                // change interactable state or listeners directly.
                eventGacha.mopOneButton = RootBaseModel.EventGachaSelectCanvas.FindChild("Offset/Background/Center/Window/One/One/Button").GetComponent<Button>();
            }
            if (eventGacha.mopElevenButton == null) {
                eventGacha.mopElevenButton = RootBaseModel.EventGachaSelectCanvas.FindChild("Offset/Background/Center/Window/One/More/Button").GetComponent<Button>();
            }
            if (eventGacha.garageButtonText == null) {
                eventGacha.garageButtonText = RootBaseModel.EventGachaSelectCanvas.FindChild("Offset/Background/Bottom/Garage/Button/Text").GetComponent<Text>();
            }
        }


        /// <summary>
        /// Only forwards to setBuyPopUpParameter, so both entry points run the same checks.
        /// </summary>
        public void AssetBundleOverCheck(GachaUpdateModel gachaUpdateParam)
        {
            setBuyPopUpParameter(gachaUpdateParam);
        }
        
        /// <summary>
        /// Runs the checks in a fixed order: parts cap, then machine cap, then currency, then the
        /// final branch. Each step can set a flag, and the last step uses those flags to either
        /// open the buy popup or block the current selection canvas.
        /// </summary>
        public void setBuyPopUpParameter(GachaUpdateModel gachaUpdateParam)
        {
            string messageParam = string.Empty;
            // The request is stored on the shared singleton before any check runs, so it stays
            // there even when the purchase is refused.
            HomeManageSingleton.Instance().gachaUpdateModel = gachaUpdateParam;
            HomeManageModel homeModel = HomeManageSingleton.Instance().homeManageModel;

            // The cap counts as reached when the owned count is at or above the limit. For
            // example, with partsMaxNumber 300, owning 300 parts triggers the message and owning
            // 299 does not.
            if (homeModel.masterModel.masterConstData.partsMaxNumber <= homeModel.homeCarModelInfo.allPartsList.Count)
            {
                // A normal gacha counts as a parts draw whatever its delicateType, while premium
                // and event requests count only for the four Parts patterns.
                if (gachaUpdateParam.gachaType == GachaTypeEnum.Normal ||
                   gachaUpdateParam.delicateType == DelicatePattern.PartsOnceFirst ||
                   gachaUpdateParam.delicateType == DelicatePattern.PartsOnce ||
                   gachaUpdateParam.delicateType == DelicatePattern.PartsContinuityFirst ||
                   gachaUpdateParam.delicateType == DelicatePattern.PartsContinuity)
                {
                    string title   = LabelUtils.GetLabel("CommonName_00000005");
                    string message = LabelUtils.GetLabel("Gacha_00000019");
                    // The title and body text come from label keys, and the message canvas is
                    // switched on to show them; the purchase stops here because maxCountOut is
                    // set.
                    SetMessageInfo(title, message);
                    ComponentUtils.SetActiveTransform(RootBaseModel.MessageGachaCanvas, true);
                    maxCountOut = true;
                    
                }
            }
            // The machine cap check runs even after the parts check has fired, and for machine
            // patterns it sets the same maxCountOut flag.
            if (homeModel.masterModel.masterConstData.machineMaxNumber <= homeModel.homeCarModelInfo.allMachineList.Count)
            {
                if (gachaUpdateParam.delicateType == DelicatePattern.MachineOnceFirst ||
                   gachaUpdateParam.delicateType == DelicatePattern.MachineOnce ||
                   gachaUpdateParam.delicateType == DelicatePattern.MachineContinuityFirst ||
                   gachaUpdateParam.delicateType == DelicatePattern.MachineContinuity)
                {
                    var title   = LabelUtils.GetLabel("CommonName_00000004");
                    var message = LabelUtils.GetLabel("Gacha_00000019");
                    SetMessageInfo(title, message);
                    ComponentUtils.SetActiveTransform(RootBaseModel.MessageGachaCanvas, true);
                    maxCountOut = true;
                }
            }

            // NormalFree draws skip the currency check, so a free normal draw only has to pass the
            // caps.
            if (!maxCountOut && gachaUpdateParam.delicateType != DelicatePattern.NormalFree)
            {
                int currencyNumber = 0;
                // Normal draws are paid from userGold; every other gacha type is paid from
                // userStar.
                if (gachaUpdateParam.gachaType == GachaTypeEnum.Normal)
                {
                    currencyNumber = homeModel.profileInfo.userGold;
                }
                else
                {
                    currencyNumber = homeModel.profileInfo.userStar;
                }

                // Strictly less, so an exact balance is enough. For example, 100 stars against a
                // cost of 100 passes, and 99 sets maxGoldLess.
                if (currencyNumber < gachaUpdateParam.currencyNumber)
                {
                    maxGoldLess = true;
                    string gachaMessage = LabelUtils.GetLabel("Gacha_00000014");
                    string pasteMassage = LabelUtils.GetLabel("Gacha_00000015");
                    string currencyUnit = string.Empty;
                    // Each gacha type picks its own shop tab value, currency label, lack type and
                    // parent canvas for the dialog; Premium and Limit differ only in the parent
                    // canvas. OnShopStart is passed as the callback.
                    if (gachaUpdateParam.gachaType == GachaTypeEnum.Normal)
                    {  
                        HomeManageSingleton.Instance().shopConfirmParam.firstShopChangeType = 2;
                        currencyUnit = LabelUtils.GetLabel("CommonName_00000002");
                        // The currency unit label is formatted into the lack message text, so that
                        // label must contain a format placeholder or the unit does not appear.
                        messageParam  = string.Format(gachaMessage, currencyUnit);
                        NavigationDialogUtils.OpenCustomLackMessageBox(CustomLackDialogUtils.LackType.gold, messageParam, RootBaseModel.NormalGachaSelectCanvas,  OnShopStart );
                    }
                    else if (gachaUpdateParam.gachaType == GachaTypeEnum.Premium)
                    {
                        HomeManageSingleton.Instance().shopConfirmParam.firstShopChangeType = 1;
                        currencyUnit = LabelUtils.GetLabel("CommonName_00000001");
                        messageParam = string.Format(gachaMessage, currencyUnit);
                        NavigationDialogUtils.OpenCustomLackMessageBox(CustomLackDialogUtils.LackType.star, messageParam, RootBaseModel.PremiumGachaSelectCanvas,  OnShopStart );
                    }
                    else if (gachaUpdateParam.gachaType == GachaTypeEnum.Limit)
                    {
                        HomeManageSingleton.Instance().shopConfirmParam.firstShopChangeType = 1;
                        currencyUnit = LabelUtils.GetLabel("CommonName_00000001");
                        messageParam = string.Format(gachaMessage, currencyUnit);
                        NavigationDialogUtils.OpenCustomLackMessageBox(CustomLackDialogUtils.LackType.star, messageParam, RootBaseModel.EventGachaSelectCanvas,  OnShopStart );
                    }
                }
            }
            // Reached only when neither a cap nor a lack of currency blocked the request.
            if (!maxCountOut && !maxGoldLess)
            {
                // Deactivates through SetTransformChildActive on all three selection canvases, not
                // only the one in use, before the buy popup takes over.
                ComponentUtils.SetTransformChildActive(new Transform[]{
                    RootBaseModel.NormalGachaSelectCanvas,
                    RootBaseModel.PremiumGachaSelectCanvas,
                    RootBaseModel.EventGachaSelectCanvas,
                }, false);
                // The BuyPopUpView is found by path under GachaContextRoot every time and gets the
                // same request object that was stored on the singleton.
                RootBaseModel.GachaContextRoot.FindChild("View/BuyPopUpView").GetComponent<BuyPopUpView>().InitBuyPopUpData(gachaUpdateParam);
            }
            else
            {
                // The blocking branch is shared by the cap messages and the lack dialog; only
                // maxGoldLess is cleared here.
                maxGoldLess = false;
                if (gachaUpdateParam.gachaType == GachaTypeEnum.Normal)
                {
                    // Turning off the GraphicRaycaster keeps the selection canvas visible but
                    // stops it from taking clicks while the message or dialog is open. A gacha
                    // type outside the three listed leaves every canvas enabled.
                    RootBaseModel.NormalGachaSelectCanvas.GetComponent<GraphicRaycaster>().enabled = false;
                }
                else if (gachaUpdateParam.gachaType == GachaTypeEnum.Premium)
                {
                    RootBaseModel.PremiumGachaSelectCanvas.GetComponent<GraphicRaycaster>().enabled = false;
                }
                else if (gachaUpdateParam.gachaType == GachaTypeEnum.Limit)
                {
                    RootBaseModel.EventGachaSelectCanvas.GetComponent<GraphicRaycaster>().enabled = false;
                }
            }
        }

        /// <summary>
        /// Callback for the lack dialog that moves the player to the shop.
        /// </summary>
        public void OnShopStart()
        {
            // Always stores 2, replacing the value of 1 that setBuyPopUpParameter wrote for
            // premium and event requests before the dialog opened.
            HomeManageSingleton.Instance().shopConfirmParam.firstShopChangeType = 2;
            // The LoadHomeShop event goes through the strange dispatcher, so whatever listener is
            // bound to that string performs the actual screen change.
            dispatcher.Dispatch("LoadHomeShop");
        }
    }
}
