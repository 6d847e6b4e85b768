/*
 * Holds static references to the Transforms of the home, garage, gacha and shop scenes, so views
 * can reach them without searching. Each finder looks up its scene's root by name with
 * GameObject.Find, walks down with Transform.Find by name or slash path, and stores what it finds
 * here. A missing root or child leaves null in its own field and in every field found below it,
 * because Child and Text pass a null parent through instead of throwing. Being static, the fields
 * keep their last values until a finder runs again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
    /// <summary>
    /// The canvases and roots of the loaded scenes, kept where every view can reach them. The
    /// scene's views call the finder of their part (HomeCommenCanvas for home) once the scene is
    /// loaded; it finds each object by its name under the scene's roots, inactive ones included.
    /// </summary>
    public static class RootBaseModel
    {
        // Home scene (HomeManage): the two roots and the object carrying every home view.
        public static Transform homeRoot;
        /// <summary>
        /// Found as a root of its own rather than under homeRoot; in this class it is used only to
        /// reach homeView.
        /// </summary>
        public static Transform homeContextRoot;
        /// <summary>
        /// A child of homeContextRoot, so it is null whenever that root is not found.
        /// </summary>
        public static Transform homeView;

        // Home canvases and offsets (under homeRoot).
        public static Transform homeUiCanvas;
        /// <summary>
        /// homeOffset and mapAreaOffset sit under homeUiCanvas, not directly under homeRoot, so
        /// both are null if HomeCanvas is not found.
        /// </summary>
        public static Transform homeOffset;
        public static Transform mapAreaOffset;
        /// <summary>
        /// One level deeper again, under mapAreaOffset.
        /// </summary>
        public static Transform recommendOffset;
        public static Transform loginBonusCanvas;
        public static Transform webviewCanvas;
        public static Transform optionCanvas;
        public static Transform travelingDistanceCanvas;
        public static Transform purchaseInformationCanvas;
        public static Transform helpCanvas;
        public static Transform notRalbenorCanvas;
        public static Transform ralbenorCanvas;
        public static Transform handednessSettingCanvas;
        public static Transform serialCodeCanvas;
        public static Transform campaignCanvas;
        public static Transform campaignNoticeCanvas;
        public static Transform rankingWorldCanvas;
        public static Transform rankingUserProfileCanvas;
        /// <summary>
        /// Despite its Root name, it is found as a child of homeRoot like the canvases, not with
        /// GameObject.Find.
        /// </summary>
        public static Transform InboxRoot;
        public static Transform giftInboxCanvas;
        /// <summary>
        /// Separate from the shop's ErrorCanvas field: both are searched by the name ErrorCanvas,
        /// but under different roots.
        /// </summary>
        public static Transform errorCanvas;
        public static Transform friendMainCanvas;
        public static Transform friendSearchCanvas;
        public static Transform friendErrorCanvas;
        public static Transform friendPopUpCanvas;
        public static Transform FriendListCanvas;
        public static Transform FriendSearchBeforeCanvas;
        public static Transform FriendRequestCanvas;
        public static Transform userProfileCanvas;
        public static Transform userNameViewCanvas;
        public static Transform userReNameResultsCanvas;

        // Garage objects the home panels reach (the garage scene part sets them).
        public static Transform GarageCanvas;
        /// <summary>
        /// These are filled by GarageCommonCanvas, not by HomeCommenCanvas, so code reading them
        /// gets null until the garage finder has run.
        /// </summary>
        public static Transform GarageUICamera;
        public static Transform GarageMissionCanvas;

        // Garage (under GarageContextRoot): the object of the garage views and the garage canvases.
        public static Transform GarageViewRoot;
        public static Transform GarageLoadingCanvas;
        public static Transform GarageCarMainSelectCanvas;
        public static Transform GarageCarSaleComposeListCanvas;
        public static Transform GarageCarSelectCanvas;
        public static Transform GarageCarSaleListCanvas;
        public static Transform GarageCarDetailCanvas;
        public static Transform GarageCarLimitCanvas;
        public static Transform GarageCarLimitConfirmCanvas;
        /// <summary>
        /// MachineComposeConfirmView turns its GraphicRaycaster back on when leaving the confirm
        /// dialog; the CarComposeMat list fields are also found under this canvas.
        /// </summary>
        public static Transform GarageCarComposMatSelectCanvas;
        /// <summary>
        /// MachineComposeConfirmView finds its texts under this canvas and switches it on and off.
        /// </summary>
        public static Transform GarageCarComposeConfirmCanvas;
        public static Transform GarageCommonSelectCanvas;
        public static Transform GaragePartDetailCanvas;
        public static Transform GaragePartComposeMatSelectCanvas;
        public static Transform GaragePartComposeConfirmCanvas;
        public static Transform GarageComposeSelectCanvas;
        public static Transform GarageComposeConfirmCanvas;
        public static Transform GarageComposeResultCanvas;
        public static Transform GarageSaleCanvas;
        public static Transform GarageSelectErrorCanvas;
        public static Transform GarageLibraryCanvas;

        // The scrolling lists of the garage (view, content, arrows), see GarageBaseView.
        public static Transform GarageCommontScrollView;
        /// <summary>
        /// Each Data field is a child of its ScrollView, found after it, so a missing scroll view
        /// also leaves its Data field null.
        /// </summary>
        public static Transform GarageCommontScrollData;
        public static Transform GarageCommontLeftButton;
        public static Transform GarageCommontRightButton;
        public static Transform PartsComposeScrollView;
        public static Transform PartsComposeScrollData;
        public static Transform PartsComposeLeftButton;
        public static Transform PartsComposeRightButton;
        public static Transform GarageMachineScrollView;
        public static Transform GarageMachineScrollData;
        public static Transform GarageMachineLeftButton;
        public static Transform GarageMachineRightButton;
        /// <summary>
        /// Uses the same child names and window path as the GarageMachine list, but under
        /// GarageCarSaleComposeListCanvas, so the two lists are different objects.
        /// </summary>
        public static Transform GarageMachineSaleView;
        public static Transform GarageMachineSaleData;
        public static Transform GarageMachineSaleLeftButton;
        public static Transform GarageMachineSaleRightButton;
        public static Transform CarComposeMatScrollView;
        public static Transform CarComposeMatScrollData;
        public static Transform CarComposeMatLeftButton;
        public static Transform CarComposeMatRightButton;

        // Gacha (HomeGacha scene, under GachaContextRoot).
        public static Transform GachaContextRoot;
        public static Transform NormalGachaSelectCanvas;
        public static Transform PremiumGachaSelectCanvas;
        public static Transform EventGachaSelectCanvas;
        /// <summary>
        /// These three are cast with as, so a WebView whose transform is not a RectTransform leaves
        /// its field null even though the object exists.
        /// </summary>
        public static RectTransform NormalGachaWebView;
        public static RectTransform PremiumGachaWebView;
        public static RectTransform EventGachaWebView;
        public static Transform BuyPopUpCanvas;
        public static Transform OnceGachaResultCanvas;
        public static Transform ContinuityGachaResultCanvas;
        public static Transform GachaAnimationCavas;
        public static Transform MessageGachaCanvas;
        /// <summary>
        /// Created once with the class and never replaced; GachaCommonCanvas only overwrites its
        /// two Text fields each time it runs.
        /// </summary>
        public static MessageGacha messageGacha = new MessageGacha();

        // Shop (HomeShop scene, under ShopContextRoot).
        public static Transform ShopCanvas;
        public static Transform AgeVerificationCanvas;
        public static Transform PurchaseConfirmCanvas;
        public static Transform BuyResultCanvas;
        public static Transform FundsPactCanvas;
        public static Transform GemLackCanvas;
        public static Transform ErrorCanvas;

        /// <summary>
        /// The texts of the gacha's notice (MessageGachaCanvas): its message and button.
        /// </summary>
        public class MessageGacha
        {
            /// <summary>
            /// Null when the path under MessageGachaCanvas is missing or the object there has no
            /// Text component.
            /// </summary>
            public Text messageText;
            public Text messageButtonText;
        }

        /// <summary>
        /// Finds the home scene's objects: HomeManageRoot (homeRoot) holds the canvases, with the
        /// home screen as HomeCanvas; HomeContextRoot holds HomeView, the object of the home views.
        /// Under HomeCanvas: HomeOffset, MapAreaOffset (with RecommendOffset in it).
        /// </summary>
        public static void HomeCommenCanvas()
        {
            // GameObject.Find returns only active objects, so each root searched this way must be
            // active when the finder runs. The Transform.Find calls below it can also reach
            // inactive children.
            homeRoot = FindRoot("HomeManageRoot");
            homeContextRoot = FindRoot("HomeContextRoot");
            // homeView hangs under the context root, while every canvas below hangs under
            // homeRoot.
            homeView = Child(homeContextRoot, "HomeView");

            homeUiCanvas = Child(homeRoot, "HomeCanvas");
            homeOffset = Child(homeUiCanvas, "HomeOffset");
            mapAreaOffset = Child(homeUiCanvas, "MapAreaOffset");
            // Reads mapAreaOffset, so it has to come after the line that sets it.
            recommendOffset = Child(mapAreaOffset, "RecommendOffset");
            loginBonusCanvas = Child(homeRoot, "LoginBonusCanvas");
            webviewCanvas = Child(homeRoot, "WebviewCanvas");
            optionCanvas = Child(homeRoot, "OptionCanvas");
            travelingDistanceCanvas = Child(homeRoot, "TravelingDistanceCanvas");
            purchaseInformationCanvas = Child(homeRoot, "PurchaseInformationCanvas");
            helpCanvas = Child(homeRoot, "HelpCanvas");
            notRalbenorCanvas = Child(homeRoot, "NotRalbenorCanvas");
            ralbenorCanvas = Child(homeRoot, "RalbenorCanvas");
            handednessSettingCanvas = Child(homeRoot, "HandednessSettingCanvas");
            serialCodeCanvas = Child(homeRoot, "SerialCodeCanvas");
            campaignCanvas = Child(homeRoot, "CampaignCanvas");
            campaignNoticeCanvas = Child(homeRoot, "CampaignNoticeCanvas");
            rankingWorldCanvas = Child(homeRoot, "RankingWorldCanvas");
            rankingUserProfileCanvas = Child(homeRoot, "RankingUserProfileCanvas");
            InboxRoot = Child(homeRoot, "InboxRoot");
            giftInboxCanvas = Child(homeRoot, "GiftInboxCanvas");
            errorCanvas = Child(homeRoot, "ErrorCanvas");
            friendMainCanvas = Child(homeRoot, "FriendMainCanvas");
            friendSearchCanvas = Child(homeRoot, "FriendSearchCanvas");
            friendErrorCanvas = Child(homeRoot, "FriendErrorCanvas");
            friendPopUpCanvas = Child(homeRoot, "FriendPopUpCanvas");
            FriendListCanvas = Child(homeRoot, "FriendListCanvas");
            FriendSearchBeforeCanvas = Child(homeRoot, "FriendSearchBeforeCanvas");
            FriendRequestCanvas = Child(homeRoot, "FriendRequestCanvas");
            userProfileCanvas = Child(homeRoot, "UserProfileCanvas");
            userNameViewCanvas = Child(homeRoot, "UserNameViewCanvas");
            userReNameResultsCanvas = Child(homeRoot, "UserReNameResultsCanvas");
        }

        /// <summary>
        /// Finds the garage's objects: GarageContextRoot holds the views (Views) and the garage
        /// canvases, each named as its field, with GarageUICamera beside them. A list's arrows
        /// (LeftButton, RightButton) sit beside its scroll view.
        /// </summary>
        public static void GarageCommonCanvas()
        {
            // A local, not a field: the garage keeps no reference to its context root, only to
            // what is found under it.
            Transform garageRoot = FindRoot("GarageContextRoot");
            GarageViewRoot = Child(garageRoot, "Views");
            GarageCanvas = Child(garageRoot, "GarageCanvas");
            GarageUICamera = Child(garageRoot, "GarageUICamera");
            GarageMissionCanvas = Child(garageRoot, "GarageMissionCanvas");
            GarageLoadingCanvas = Child(garageRoot, "GarageLoadingCanvas");
            GarageCarMainSelectCanvas = Child(garageRoot, "GarageCarMainSelectCanvas");
            GarageCarSaleComposeListCanvas = Child(garageRoot, "GarageCarSaleComposeListCanvas");
            GarageCarSelectCanvas = Child(garageRoot, "GarageCarSelectCanvas");
            GarageCarSaleListCanvas = Child(garageRoot, "GarageCarSaleListCanvas");
            GarageCarDetailCanvas = Child(garageRoot, "GarageCarDetailCanvas");
            GarageCarLimitCanvas = Child(garageRoot, "GarageCarLimitCanvas");
            GarageCarLimitConfirmCanvas = Child(garageRoot, "GarageCarLimitConfirmCanvas");
            GarageCarComposMatSelectCanvas = Child(garageRoot, "GarageCarComposMatSelectCanvas");
            GarageCarComposeConfirmCanvas = Child(garageRoot, "GarageCarComposeConfirmCanvas");
            GarageCommonSelectCanvas = Child(garageRoot, "GarageCommonSelectCanvas");
            GaragePartDetailCanvas = Child(garageRoot, "GaragePartDetailCanvas");
            GaragePartComposeMatSelectCanvas = Child(garageRoot, "GaragePartComposeMatSelectCanvas");
            GaragePartComposeConfirmCanvas = Child(garageRoot, "GaragePartComposeConfirmCanvas");
            GarageComposeSelectCanvas = Child(garageRoot, "GarageComposeSelectCanvas");
            GarageComposeConfirmCanvas = Child(garageRoot, "GarageComposeConfirmCanvas");
            GarageComposeResultCanvas = Child(garageRoot, "GarageComposeResultCanvas");
            GarageSaleCanvas = Child(garageRoot, "GarageSaleCanvas");
            GarageSelectErrorCanvas = Child(garageRoot, "GarageSelectErrorCanvas");
            GarageLibraryCanvas = Child(garageRoot, "GarageLibraryCanvas");

            // Transform.Find accepts a slash path, so this walks four levels down from the canvas
            // in one call. window is then reused for each list below.
            Transform window = Child(GarageCommonSelectCanvas, "Offset/BackGround/Center/Window");
            GarageCommontScrollView = Child(window, "PartScrollView");
            GarageCommontScrollData = Child(GarageCommontScrollView, "SelectPartData");
            GarageCommontLeftButton = Child(window, "LeftButton");
            GarageCommontRightButton = Child(window, "RightButton");

            // Only the window path and the child names differ between the lists; the shape is the
            // same window holding the scroll view and both arrows.
            window = Child(GaragePartComposeMatSelectCanvas, "Offset/BackGround/Center/ScrollPartsWindow/BackGround");
            PartsComposeScrollView = Child(window, "PartsScrollView");
            PartsComposeScrollData = Child(PartsComposeScrollView, "SelectPartsData");
            PartsComposeLeftButton = Child(window, "LeftButton");
            PartsComposeRightButton = Child(window, "RightButton");

            window = Child(GarageCarMainSelectCanvas, "Offset/BackGround/Center/ScrollMachineWindow/BackGround");
            GarageMachineScrollView = Child(window, "MachineScrollView");
            GarageMachineScrollData = Child(GarageMachineScrollView, "SelectMachineData");
            GarageMachineLeftButton = Child(window, "LeftButton");
            GarageMachineRightButton = Child(window, "RightButton");

            window = Child(GarageCarSaleComposeListCanvas, "Offset/BackGround/Center/ScrollMachineWindow/BackGround");
            GarageMachineSaleView = Child(window, "MachineScrollView");
            GarageMachineSaleData = Child(GarageMachineSaleView, "SelectMachineData");
            GarageMachineSaleLeftButton = Child(window, "LeftButton");
            GarageMachineSaleRightButton = Child(window, "RightButton");

            // If a window path does not match, window is null, and its view, data and both arrows
            // all become null without an error.
            window = Child(GarageCarComposMatSelectCanvas, "Offset/BackGround/Center/ScrollCarWindow/BackGround");
            CarComposeMatScrollView = Child(window, "CarsScrollView");
            CarComposeMatScrollData = Child(CarComposeMatScrollView, "SelectCarsData");
            CarComposeMatLeftButton = Child(window, "LeftButton");
            CarComposeMatRightButton = Child(window, "RightButton");
        }

        /// <summary>
        /// Finds the gacha's objects: GachaContextRoot holds the views (View) and the canvases,
        /// each named as its field; each select canvas holds its rule page's rect (WebView), the
        /// notice canvas its texts (Offset/Background/Center/Text, .../Bottom/Button/Text).
        /// </summary>
        public static void GachaCommonCanvas()
        {
            GachaContextRoot = FindRoot("GachaContextRoot");
            NormalGachaSelectCanvas = Child(GachaContextRoot, "NormalGachaSelectCanvas");
            PremiumGachaSelectCanvas = Child(GachaContextRoot, "PremiumGachaSelectCanvas");
            EventGachaSelectCanvas = Child(GachaContextRoot, "EventGachaSelectCanvas");
            // The gacha select canvases must be set first, since each WebView is searched inside
            // its own canvas.
            NormalGachaWebView = Child(NormalGachaSelectCanvas, "WebView") as RectTransform;
            PremiumGachaWebView = Child(PremiumGachaSelectCanvas, "WebView") as RectTransform;
            EventGachaWebView = Child(EventGachaSelectCanvas, "WebView") as RectTransform;
            BuyPopUpCanvas = Child(GachaContextRoot, "BuyPopUpCanvas");
            OnceGachaResultCanvas = Child(GachaContextRoot, "OnceGachaResultCanvas");
            ContinuityGachaResultCanvas = Child(GachaContextRoot, "ContinuityGachaResultCanvas");
            GachaAnimationCavas = Child(GachaContextRoot, "GachaAnimationCavas");
            MessageGachaCanvas = Child(GachaContextRoot, "MessageGachaCanvas");
            // This path spells Background with a lowercase g, unlike the garage paths' BackGround;
            // Transform.Find matches names exactly.
            messageGacha.messageText = Text(Child(MessageGachaCanvas, "Offset/Background/Center/Text"));
            messageGacha.messageButtonText = Text(Child(MessageGachaCanvas, "Offset/Background/Bottom/Button/Text"));
        }

        /// <summary>
        /// Finds the shop's canvases under ShopContextRoot, each named as its field.
        /// </summary>
        public static void commInitShop()
        {
            // The shop keeps no root field either; each canvas is searched by the same name as its
            // field.
            Transform shopRoot = FindRoot("ShopContextRoot");
            ShopCanvas = Child(shopRoot, "ShopCanvas");
            AgeVerificationCanvas = Child(shopRoot, "AgeVerificationCanvas");
            PurchaseConfirmCanvas = Child(shopRoot, "PurchaseConfirmCanvas");
            BuyResultCanvas = Child(shopRoot, "BuyResultCanvas");
            FundsPactCanvas = Child(shopRoot, "FundsPactCanvas");
            GemLackCanvas = Child(shopRoot, "GemLackCanvas");
            ErrorCanvas = Child(shopRoot, "ErrorCanvas");
        }

        /// <summary>
        /// Returns null for a null transform, and otherwise whatever GetComponent finds, which is
        /// null-equal when no Text is attached.
        /// </summary>
        private static Text Text(Transform transform)
        {
            return transform == null ? null : transform.GetComponent<Text>();
        }

        private static Transform FindRoot(string name)
        {
            // Searches every loaded scene for the first active object of that name; if two active
            // objects share the name, which one is returned is not defined.
            GameObject found = GameObject.Find(name);
            return found == null ? null : found.transform;
        }

        private static Transform Child(Transform parent, string name)
        {
            // A plain name matches only direct children of parent, and a name with slashes walks
            // that exact path; neither searches deeper levels by name alone.
            return parent == null ? null : parent.Find(name);
        }
    }
}
