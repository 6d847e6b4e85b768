using UnityEngine;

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
        public static Transform homeContextRoot;
        public static Transform homeView;

        // Home canvases and offsets (under homeRoot).
        public static Transform homeUiCanvas;
        public static Transform homeOffset;
        public static Transform mapAreaOffset;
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
        public static Transform rankingCanvas;
        public static Transform rankingWorldCanvas;
        public static Transform rankingUserProfileCanvas;
        public static Transform InboxRoot;
        public static Transform giftInboxCanvas;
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
        public static Transform GarageUICamera;
        public static Transform GarageMissionCanvas;

        /// <summary>
        /// Finds the home scene's objects: HomeManageRoot (homeRoot) holds the canvases, with the
        /// home screen as HomeCanvas; HomeContextRoot holds HomeView, the object of the home views.
        /// Under HomeCanvas: HomeOffset, MapAreaOffset (with RecommendOffset in it).
        /// </summary>
        public static void HomeCommenCanvas()
        {
            homeRoot = FindRoot("HomeManageRoot");
            homeContextRoot = FindRoot("HomeContextRoot");
            homeView = Child(homeContextRoot, "HomeView");

            homeUiCanvas = Child(homeRoot, "HomeCanvas");
            homeOffset = Child(homeUiCanvas, "HomeOffset");
            mapAreaOffset = Child(homeUiCanvas, "MapAreaOffset");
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
            rankingCanvas = Child(homeRoot, "RankingCanvas");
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

        private static Transform FindRoot(string name)
        {
            GameObject found = GameObject.Find(name);
            return found == null ? null : found.transform;
        }

        private static Transform Child(Transform parent, string name)
        {
            return parent == null ? null : parent.Find(name);
        }
    }
}
