using BrateRel.vt.root;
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
        }

        /// <summary>
        /// The start scene: Root (first context, kept across loads) with the sound objects under it,
        /// the push manager ECPNManager, and DebugRoot with its Inspector settings.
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

            DebugRoot debug = new GameObject("DebugRoot").AddComponent<DebugRoot>();
            debug.playDataBaseMode = DebugRoot.PlayDataBaseMode.testing;
            debug.mobileVersion = "1.1.0";
            debug.courseId = 1;
            debug.serviceBaseUrl = Server ?? string.Empty;
        }

        /// <summary>
        /// The title scene: its context root with TitleView under it. The canvases TitleView finds
        /// by path are the engine's placeholders; the popups and windows start hidden.
        /// </summary>
        public static void BuildTitle()
        {
            GameObject root = new GameObject("TitleContextRoot");
            root.AddComponent<TitleRoot>();
            GameObject view = Child(root, "TitleView");
            view.AddComponent<TitleView>();
            GameObject canvas = Child(view, "Canvas");
            canvas.AddComponent<Canvas>();
            canvas.AddComponent<GraphicRaycaster>();
            GameObject offset = Child(canvas, "Offset");
            Child(offset, "SkipButton").SetActive(false);
            Child(offset, "CacheClearWindow").SetActive(false);
            Child(view, "MaintenancePopupCanvas").SetActive(false);
            Child(view, "SeriousNoticePopupCanvas").SetActive(false);
        }

        /// <summary>
        /// The race: the car context (the main and NPC cars, their items and the cornering
        /// buttons), the map context (the segment holders, the camera following the car and the
        /// background), the HUD's UI context and the play manage context that ends the run.
        /// References the scene leaves empty are Unity's missing references (destroyed objects).
        /// </summary>
        public static void BuildPlayManage()
        {
            GameObject car = new GameObject("CarContextRoot");
            car.AddComponent<CarRoot>();
            Child(car, "CarContextView").AddComponent<CarContextView>();
            Child(car, "CarMainView").AddComponent<CarMainView>();
            Child(car, "CarMatchView").AddComponent<CarMainView>();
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

        /// <summary>
        /// A reference the scene leaves empty, as Unity's missing reference: a destroyed object.
        /// </summary>
        private static Transform Missing()
        {
            GameObject gone = new GameObject("Missing");
            Object.DestroyImmediate(gone);
            return gone.transform;
        }

        private static GameObject Child(GameObject parent, string name)
        {
            GameObject child = new GameObject(name);
            child.transform.SetParent(parent.transform, false);
            return child;
        }
    }
}
