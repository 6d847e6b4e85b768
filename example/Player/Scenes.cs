using System.Linq;
using System.Reflection;
using BrateRel.vt.root;
using Ralbenor;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace BrateRel.Player
{
    /// <summary>
    /// The scenes of the player build, as builders of their root objects and components (what the
    /// Unity scene files held). Objects are named as the game's code finds them; children the code
    /// only reaches by FindChild are left to the engine's placeholders unless a component is needed.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// The game server's REST base that _Starter's DebugRoot gets (the --server option); null
        /// or empty keeps the play mode's URL.
        /// </summary>
        public static string Server;

        /// <summary>
        /// Registers every scene; "_Starter" first, as build index 0.
        /// </summary>
        public static void RegisterAll()
        {
            SceneManager.RegisterBuilder("_Starter", BuildStarter);
            SceneManager.RegisterBuilder("Title", BuildTitle);
            SceneManager.RegisterBuilder("PlayManage", BuildPlayManage);
            SceneManager.RegisterBuilder("GameResult", BuildGameResult);
            SceneManager.RegisterBuilder("HomeManage", BuildHomeManage);
            SceneManager.RegisterBuilder("HomeGacha", BuildHomeGacha);
            SceneManager.RegisterBuilder("HomeShop", BuildHomeShop);
            SceneManager.RegisterBuilder("Movie", BuildMovie);
            SceneManager.RegisterBuilder("Tutorial", BuildTutorial);
        }

        /// <summary>
        /// The start scene: Root (first context, kept across loads) with the sound objects under it,
        /// the push manager ECPNManager, the Ralbenor SDK's plugin object, and DebugRoot with its
        /// Inspector settings and DebugView (its window hidden; the sprite preview's list names the
        /// part kinds).
        /// </summary>
        public static void BuildStarter()
        {
            GameObject start = new GameObject("_Start");
            start.AddComponent<Root>();
            start.AddComponent<RootManageSingleton>();

            GameObject sound = Child(start, "SoundView");
            sound.AddComponent<SoundView>();
            GameObject manager = Child(sound, SoundItems.SoundManager);
            Child(manager, SoundItems.BGM_Manager).AddComponent<AudioSource>();
            Child(manager, SoundItems.SE_Manager).AddComponent<AudioSource>();
            Child(manager, SoundItems.Voice_Manager).AddComponent<AudioSource>();
            Child(start, "ECPNManager").AddComponent<ECPNManager>();
            Child(start, "RalbenorPlugin").AddComponent<RalbenorPlugin>();

            DebugRoot debug = new GameObject("DebugRoot").AddComponent<DebugRoot>();
            debug.playDataBaseMode = DebugRoot.PlayDataBaseMode.testing;
            debug.mobileVersion = "1.1.0";
            debug.courseId = 1;
            debug.serviceBaseUrl = Server ?? string.Empty;
            GameObject debugView = Child(debug.gameObject, "DebugView");
            debugView.AddComponent<DebugView>();
            GameObject debugWindow = Child(debugView, "DebugWindow");
            debugWindow.SetActive(false);
            ComboBox sprites = Child(Child(Child(debugWindow, "Background"), "SpriteShow"), "ComboBox").AddComponent<ComboBox>();
            sprites.Items = new[] { "Motor", "Bumper", "Roller", "Bearing", "Tire", "Wheel", "Machine", "Loago" }
                .Select(caption => new ComboBoxItem { Caption = caption }).ToArray();
        }

        /// <summary>
        /// The title scene: its context root with TitleView (and its start animation's Animator)
        /// under it. The canvases TitleView finds by path are the engine's placeholders; the popups
        /// and windows start hidden.
        /// </summary>
        public static void BuildTitle()
        {
            GameObject root = new GameObject("TitleContextView");
            root.AddComponent<TitleRoot>();
            GameObject view = Child(root, "TitleView");
            view.AddComponent<TitleView>();
            view.AddComponent<Animator>();
            GameObject canvas = Canvas(view, "Canvas", true);
            GameObject offset = Child(canvas, "Offset");
            Child(offset, "SkipButton").SetActive(false);
            Child(offset, "CacheClearWindow").SetActive(false);
            Child(view, "MaintenancePopupCanvas").SetActive(false);
            Child(view, "SeriousNoticePopupCanvas").SetActive(false);
        }

        /// <summary>
        /// The race: the car context (the main and NPC cars, their items and the cornering
        /// buttons), the map context (the segment holders, the camera following the car and the
        /// background), the HUD's UI context (its pause window and end pictures start hidden) and
        /// the play manage context that ends the run.
        /// References the scene leaves empty are Unity's missing references (destroyed objects).
        /// </summary>
        public static void BuildPlayManage()
        {
            GameObject car = new GameObject("CarContextRoot");
            car.AddComponent<CarRoot>();
            Child(car, "CarContextView").AddComponent<CarContextView>();
            foreach (string name in new[] { "CarMainView", "CarMatchView" })
            {
                GameObject body = Child(car, name);
                CarMainView view = body.AddComponent<CarMainView>();
                Tire(body, view, "FrontTire", TireType.FrontTire, 3f);
                Tire(body, view, "RearTire", TireType.RearTire, -3f);
            }
            Child(car, "CarItemView").AddComponent<CarItemView>();

            GameObject map = new GameObject("MapContextRoot");
            map.AddComponent<MapRoot>();
            Child(map, "MapView").AddComponent<MapView>();
            foreach (string holder in new[] { "SegementList", "TempSegementList", "TempItemList", "UnUseMapNode", "UnUseItemList" })
            {
                Child(map, holder);
            }
            GameObject camera = Child(map, "MainCamera");
            camera.AddComponent<Camera>();
            camera.AddComponent<CameraFollow2D>().mainCar = Missing();
            GameObject offset = new GameObject("Offset", typeof(RectTransform));
            offset.transform.SetParent(Child(Child(map, "BackgroundCamera"), "Canvas").transform, false);
            offset.AddComponent<BackGroundView>();

            GameObject ui = new GameObject("UIContextRoot");
            ui.AddComponent<UIRoot>();
            Child(ui, "UIView").AddComponent<UIView>();
            Child(ui, "OptionCanvas").SetActive(false);
            GameObject gameOver = Child(Child(Child(Child(ui, "UICanvas"), "Offset"), "Middle"), "GameOverImage");
            foreach (string end in new[] { "BatteryOut", "CourseOut", "GoalIn" })
            {
                Child(gameOver, end).SetActive(false);
            }

            GameObject play = new GameObject("PlayManageContextRoot");
            play.AddComponent<PlayRoot>();
            Child(play, "PlayMangeView").AddComponent<PlayMangeView>();
        }

        /// <summary>
        /// The result screen, loaded over the race: its context root with the canvas the view
        /// finds and the result view.
        /// </summary>
        public static void BuildGameResult()
        {
            GameObject root = new GameObject("GameResultContexRoot");
            root.AddComponent<ResultRoot>();
            Child(root, "Canvas");
            Child(root, "ResultView").AddComponent<ResultView>();
        }

        // A tire of a race car, its radius (1) above the ground the car stands on.
        private static void Tire(GameObject body, CarView car, string name, TireType type, float x)
        {
            GameObject tire = Child(body, name);
            tire.transform.localPosition = new Vector3(x, 1f, 0f);
            TireAtachCollide collide = tire.AddComponent<TireAtachCollide>();
            collide.carView = car;
            collide.thisTireState = type;
        }

        /// <summary>
        /// A reference the scene leaves empty, as Unity's missing reference: a destroyed object.
        /// </summary>
        private static Transform Missing()
        {
            GameObject gone = new GameObject("Missing");
            Object.DestroyImmediate(gone);
            return gone.transform;
        }

        /// <summary>
        /// The home scene: HomeManageRoot (HomeManageContext) holds the home canvases, HomeCanvas
        /// the home screen, and the car stand CarDetail and the main camera; HomeContextRoot (HomeContext) holds the
        /// object HomeView that carries every home view. Screens opened over home start hidden;
        /// RootBaseModel.HomeCommenCanvas finds all of them by these names.
        /// </summary>
        public static void BuildHomeManage()
        {
            GameObject manage = new GameObject("HomeManageRoot");
            manage.AddComponent<HomeManageRoot>();
            GameObject home = Canvas(manage, "HomeCanvas", true);
            Child(home, "HomeOffset");
            GameObject recommend = Child(Child(home, "MapAreaOffset"), "RecommendOffset");
            Child(recommend, "CourseSelectWindow").SetActive(false);
            Child(recommend, "CourseDifficultyWindow").SetActive(false);
            Child(recommend, "CourseSelectWindows").SetActive(false);
            Child(home, "ReviewPopUp").SetActive(false);

            GameObject car = Child(manage, "CarDetail");
            Child(car, "CarModel");
            Child(car, "Plane").AddComponent<Renderer>();
            GameObject info = Child(car, "CarParameterInfo");
            info.AddComponent<Animator>();
            info.SetActive(false);
            GameObject camera = Child(manage, "Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            Child(car, "DragPanel").SetActive(false);

            GameObject bonus = Child(manage, "LoginBonusCanvas");
            GameObject icons = Child(Child(Child(Child(bonus, "Offset"), "Window"), "Content"), "Icons");
            for (int day = 1; day <= 7; day++)
            {
                // A calendar day: its stamp and next-day hint show when the bonus says so.
                GameObject item = Child(icons, "Item" + day);
                GameObject mark = Child(item, "GetMark");
                mark.AddComponent<Animator>();
                mark.SetActive(false);
                Child(item, "NextInfo").SetActive(false);
            }
            Child(bonus, "SevenDayLoginOffset").SetActive(false);
            Child(bonus, "DischargeLoginOffset").SetActive(false);
            bonus.SetActive(false);
            string[] hidden =
            {
                "WebviewCanvas", "OptionCanvas", "TravelingDistanceCanvas", "PurchaseInformationCanvas", "HelpCanvas",
                "NotRalbenorCanvas", "RalbenorCanvas", "HandednessSettingCanvas", "SerialCodeCanvas", "CampaignCanvas",
                "CampaignNoticeCanvas", "RankingWorldCanvas", "RankingUserProfileCanvas", "InboxRoot",
                "GiftInboxCanvas", "ErrorCanvas", "FriendMainCanvas", "FriendSearchCanvas", "FriendErrorCanvas",
                "FriendPopUpCanvas", "FriendSearchBeforeCanvas", "FriendRequestCanvas", "FriendListCanvas",
                "UserProfileCanvas", "UserNameViewCanvas", "UserReNameResultsCanvas"
            };
            foreach (string name in hidden)
            {
                GameObject canvas = Child(manage, name);
                canvas.AddComponent<GraphicRaycaster>();
                canvas.SetActive(false);
            }
            // The ranking's "100+" window opens over the world list only when the own rank is asked for.
            Child(Child(Child(manage.transform.Find("RankingWorldCanvas").gameObject, "Offset"), "Window"), "Rank100Over").SetActive(false);

            GameObject contextRoot = new GameObject("HomeContextRoot");
            contextRoot.AddComponent<HomeRoot>();
            GameObject view = Child(contextRoot, "HomeView");
            view.AddComponent<HomeView>();
            view.AddComponent<HomeMapAreaView>();
            view.AddComponent<HomeOptionView>();
            view.AddComponent<HomeInboxView>();
            view.AddComponent<HomeCampaignView>();
            view.AddComponent<HomeFriendView>();
            view.AddComponent<HomeRankingView>();
            view.AddComponent<HomeMissionView>();

            BuildGarage();
        }

        /// <summary>
        /// The garage, part of the HomeManage scene: GarageContextRoot (GarageContext) holds the
        /// object Views with the garage views (the machine list and the parts list share
        /// GarageSelectView), the garage canvases and GarageUICamera, hidden until the garage opens;
        /// RootBaseModel.GarageCommonCanvas finds them by these names.
        /// </summary>
        public static void BuildGarage()
        {
            GameObject root = new GameObject("GarageContextRoot");
            root.AddComponent<GarageRoot>();
            string[] canvases =
            {
                "GarageCanvas", "GarageMissionCanvas", "GarageLoadingCanvas", "GarageCarMainSelectCanvas",
                "GarageCarSaleComposeListCanvas", "GarageCarSelectCanvas", "GarageCarSaleListCanvas", "GarageCarDetailCanvas",
                "GarageCarLimitCanvas", "GarageCarLimitConfirmCanvas", "GarageCarComposMatSelectCanvas",
                "GarageCarComposeConfirmCanvas", "GarageCommonSelectCanvas", "GaragePartDetailCanvas",
                "GaragePartComposeMatSelectCanvas", "GaragePartComposeConfirmCanvas", "GarageComposeSelectCanvas",
                "GarageComposeConfirmCanvas", "GarageComposeResultCanvas", "GarageSaleCanvas", "GarageSelectErrorCanvas",
                "GarageLibraryCanvas"
            };
            foreach (string name in canvases)
            {
                Canvas(root, name, false);
            }
            // The common select canvas's empty-list notes and the sale canvas's windows start hidden;
            // the views show them.
            string[] hiddenParts =
            {
                "GarageCommonSelectCanvas/Offset/BackGround/Center/NoPart",
                "GarageCommonSelectCanvas/Offset/BackGround/Center/NoMachine",
                "GarageSaleCanvas/Offset", "GarageSaleCanvas/BulkOffset", "GarageSaleCanvas/ResultOffset"
            };
            foreach (string path in hiddenParts)
            {
                root.transform.Find(path).gameObject.SetActive(false);
            }
            Child(root, "GarageUICamera").SetActive(false);

            GameObject views = Child(root, "Views");
            Child(views, "GarageView").AddComponent<GarageView>();
            GameObject select = Child(views, "GarageSelectView");
            select.AddComponent<GarageMachineMainSelectView>();
            select.AddComponent<GaragePartsListView>();
            Child(views, "GarageMachineDetailView").AddComponent<GarageMachineDetailView>();
            Child(views, "GaragePartDetailView").AddComponent<GaragePartDetailView>();
            Child(views, "PartsComposeSelectView").AddComponent<PartsComposeSelectView>();
            Child(views, "PartsComposeConfirmView").AddComponent<PartsComposeConfirmView>();
            Child(views, "ComposeResultView").AddComponent<ComposeResultView>();
            Child(views, "MachineComposeMatSelectView").AddComponent<MachineComposeMatSelectView>();
            Child(views, "MachineComposeConfirmView").AddComponent<MachineComposeConfirmView>();
            Child(views, "GarageLimitBreakView").AddComponent<GarageLimitBreakView>();
            Child(views, "GarageLimitSelectView").AddComponent<GarageLimitSelectView>();
            Child(views, "GarageLimitConfirmView").AddComponent<GarageLimitConfirmView>();
            Child(views, "GarageLimitResultView").AddComponent<GarageLimitReusltView>();
            Child(views, "GarageSelectErrorView").AddComponent<GarageSelectErrorView>();
            Child(views, "GarageSaleView").AddComponent<GarageSaleView>();
            Child(views, "GarageLibraryView").AddComponent<GarageLibraryView>();
            Child(views, "GarageMissionView").AddComponent<GarageMissionView>();
        }

        /// <summary>
        /// The gacha scene (loaded over home): GachaContextRoot (GachaContext) holds View with the
        /// select, purchase popup and result views, and the canvases RootBaseModel.GachaCommonCanvas
        /// finds; each select canvas carries its rule page's rect (WebView). Popups, results, the
        /// draw animation and the notice start hidden.
        /// </summary>
        public static void BuildHomeGacha()
        {
            GameObject root = new GameObject("GachaContextRoot");
            root.AddComponent<GachaRoot>();
            string[] selects = { "NormalGachaSelectCanvas", "PremiumGachaSelectCanvas", "EventGachaSelectCanvas" };
            foreach (string name in selects)
            {
                GameObject select = Canvas(root, name, true);
                Child(select, "WebView").AddComponent<RectTransform>();
                select.transform.Find("Offset/Background/Top/TabButton/Limited").gameObject.SetActive(false);
            }
            string[] hidden = { "BuyPopUpCanvas", "OnceGachaResultCanvas", "ContinuityGachaResultCanvas", "GachaAnimationCavas", "MessageGachaCanvas" };
            foreach (string name in hidden)
            {
                Canvas(root, name, false);
            }
            GameObject view = Child(root, "View");
            Child(view, "GachaView").AddComponent<GachaView>();
            Child(view, "BuyPopUpView").AddComponent<BuyPopUpView>();
            Child(view, "GachaResultView").AddComponent<GachaResultView>();
        }

        /// <summary>
        /// The shop scene (loaded over home): ShopContextRoot (ShopContext) holds View with the
        /// shop view and its popups' views side by side, and the canvases RootBaseModel.commInitShop
        /// finds (the shop's own shown, the popups hidden); the item lists (StarItems, GoldItems,
        /// VitalityItems, SetItems) sit in the scrolling Center. The item buttons are the prefabs
        /// Prefabs/Shop/{Star,Gold,Vitality}BuyButton, whose ShopButtonHandle knows its goods type.
        /// </summary>
        public static void BuildHomeShop()
        {
            GameObject root = new GameObject("ShopContextRoot");
            root.AddComponent<ShopRoot>();
            GameObject shop = Canvas(root, "ShopCanvas", true);
            GameObject center = shop.transform.Find("Offset/Center/Window/Center").gameObject;
            center.AddComponent<ScrollRect>();
            foreach (string list in new[] { "StarItems", "GoldItems", "VitalityItems", "SetItems" })
            {
                Child(center, list).AddComponent<RectTransform>();
            }
            string[] hidden = { "AgeVerificationCanvas", "PurchaseConfirmCanvas", "BuyResultCanvas", "FundsPactCanvas", "GemLackCanvas", "ErrorCanvas" };
            foreach (string name in hidden)
            {
                Canvas(root, name, false);
            }
            GameObject view = Child(root, "View");
            Child(view, "ShopView").AddComponent<ShopView>();
            Child(view, "FundsPactView").AddComponent<FundsPactView>();
            Child(view, "PurchaseConfirmView").AddComponent<PurchaseConfirmView>();
            Child(view, "AgeVerificationView").AddComponent<AgeVerificationView>();
            Child(view, "GemLackView").AddComponent<GemLackView>();
            Child(view, "BuyResultView").AddComponent<BuyResultView>();
            Child(view, "ErrorView").AddComponent<ErrorView>();

            ShopButtonPrefab("Prefabs/Shop/StarBuyButton", GoodsType.Star);
            ShopButtonPrefab("Prefabs/Shop/GoldBuyButton", GoodsType.Medal);
            ShopButtonPrefab("Prefabs/Shop/VitalityBuyButton", GoodsType.Vitality);
        }

        /// <summary>
        /// The goods type the prefab's ShopButtonHandle was given in the Inspector.
        /// </summary>
        private static void ShopButtonPrefab(string path, GoodsType goodsType)
        {
            Wire(((GameObject)Resources.Load(path)).GetComponent<ShopButtonHandle>(), "goodsType", goodsType);
        }

        /// <summary>
        /// A serialized field of a component set as the scene's Inspector set it.
        /// </summary>
        private static void Wire(Component component, string field, object value)
        {
            component.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(component, value);
        }

        private static GameObject Canvas(GameObject parent, string name, bool active)
        {
            GameObject canvas = Child(parent, name);
            canvas.AddComponent<Canvas>();
            canvas.AddComponent<GraphicRaycaster>();
            canvas.SetActive(active);
            return canvas;
        }

        /// <summary>
        /// The movie scene: its context root with MovieView, which plays the opening movie.
        /// </summary>
        public static void BuildMovie()
        {
            GameObject root = new GameObject("MovieContextRoot");
            root.AddComponent<MovieRoot>();
            Child(root, "MovieView").AddComponent<MovieView>();
        }

        /// <summary>
        /// The tutorial scene: TutorialContextView (kept through the tutorial race) with the
        /// agreement canvas showing and the name, confirmation and notification canvases hidden,
        /// TutorialView, and TutorialManageView with the race's pause and replay buttons; the
        /// scene's main camera beside it.
        /// </summary>
        public static void BuildTutorial()
        {
            GameObject root = new GameObject("TutorialContextView");
            root.AddComponent<TutorialRoot>();
            Child(root, "AgreementCanvas");
            Child(root, "InputNameCanvas").SetActive(false);
            Child(root, "ConfirmationCanvas").SetActive(false);
            Child(root, "NotificationCanvas").SetActive(false);
            Child(root, "TutorialView").AddComponent<TutorialView>();
            TutorialManageView manage = Child(root, "TutorialManageView").AddComponent<TutorialManageView>();
            manage.pauseButton = Child(manage.gameObject, "pauseButton");
            manage.replayButton = Child(manage.gameObject, "replayButton");
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
        }

        private static GameObject Child(GameObject parent, string name)
        {
            GameObject child = new GameObject(name);
            child.transform.SetParent(parent.transform, false);
            return child;
        }
    }
}
