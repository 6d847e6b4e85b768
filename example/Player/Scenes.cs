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

        private static GameObject Child(GameObject parent, string name)
        {
            GameObject child = new GameObject(name);
            child.transform.SetParent(parent.transform, false);
            return child;
        }
    }
}
