/*
 * Drives the title screen. It caches its UI parts, shows the version and any maintenance page when
 * opened, handles the start tap, and opens and closes the cache-clear, maintenance and serious
 * notice windows. Sounds and the start of the opening movie go out as Title events on the injected
 * dispatcher, and TitleMediator turns them into global events. The start flow runs across frames:
 * OnGamestart sets touchFlag, Update then calls GameStartLoad every frame, and once the voice
 * source stops playing it dispatches Movie_Opening a single time.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using UnityEngine.UI;
using System;

namespace BrateRel.vt.root
{
    public class TitleView : strange.extensions.mediation.impl.View
    {
        [Inject] 
        public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher dispatcher { get; set; }

        /// <summary>
        /// Can be assigned in the inspector. init falls back to the Animator on this object only
        /// when the field is left empty.
        /// </summary>
        [SerializeField]
        private Animator startAnimator;
        private Animator clickAnimator;
        /// <summary>
        /// Set by the first start tap and checked every frame by Update. OpenTitle clears it.
        /// </summary>
        public bool touchFlag = false;
        /// <summary>
        /// Guards GameStartLoad so Movie_Opening is dispatched at most once.
        /// </summary>
        public bool started = false;

        private Transform mainCanvas;

        private Transform cacheClearWindow;
		private Transform maintenancePopWindow;
		private Transform SeriousNoticePopupCanvas;
        private Transform maintenanceWebviewPanel;
		private Transform SeriousNoticeWebviewPanel;
		private string SeriousNoticeWebviewUrl;
		private Text SeriousNoticeUserIdText;
		private Text SeriousNoticeBuyStarText;
		private Text SeriousNoticeFreeStarText;
        private Text mobileVersion;
        private Transform tutorialSkipButton;

        private const string BuildType = "Staging";
        private const string platformType = "Android";

        /// <summary>
        /// Looks up each part by child path only while its field is null, so repeat calls keep
        /// earlier references; the cache-clear window and the skip button are looked up again on
        /// every call. Parents are found before the children read from them, and a path that is not
        /// found leaves null or throws at GetComponent.
        /// </summary>
        internal void init()
        {
            if (startAnimator == null)
            {
                startAnimator = transform.GetComponent<Animator>();
            }

            if (clickAnimator == null)
            {
                clickAnimator = transform.FindChild("Canvas/Offset/TouchScreen/TitleStart").GetComponent<Animator>();
            }

            if (mainCanvas == null)
            {
                mainCanvas = transform.FindChild("Canvas");
            }

			if (maintenancePopWindow == null)
			{
				maintenancePopWindow = transform.FindChild ("MaintenancePopupCanvas");
			}

			if (maintenanceWebviewPanel == null) 
			{
				maintenanceWebviewPanel = maintenancePopWindow.FindChild ("Offset/Background/WebviewPanel");
			}

			if (SeriousNoticePopupCanvas == null) 
			{
				SeriousNoticePopupCanvas = transform.FindChild ("SeriousNoticePopupCanvas");;
			}
			if (SeriousNoticeWebviewPanel == null)
			{
				SeriousNoticeWebviewPanel= SeriousNoticePopupCanvas.FindChild("Offset/Background/WebviewPanel");
			}
			if (SeriousNoticeUserIdText ==null)
			{
				SeriousNoticeUserIdText = SeriousNoticePopupCanvas.FindChild("Offset/Background/Status/UserId/Pram").GetComponent<Text>();
			}
			if (SeriousNoticeBuyStarText ==null)
			{
				SeriousNoticeBuyStarText = SeriousNoticePopupCanvas.FindChild("Offset/Background/Status/BuyStar/Pram").GetComponent<Text> ();
			}
			if (SeriousNoticeFreeStarText ==null)
			{
				SeriousNoticeFreeStarText = SeriousNoticePopupCanvas.FindChild("Offset/Background/Status/FreeStar/Pram").GetComponent<Text>();
			}

            cacheClearWindow = transform.FindChild("Canvas/Offset/CacheClearWindow");

            if (mobileVersion == null)
            {
                mobileVersion = mainCanvas.FindChild("Offset/TouchScreen/CacheClear/Version").GetComponent<Text>();
            }

            tutorialSkipButton = mainCanvas.FindChild("Offset/SkipButton");

            // init turns the skip button on only in develop mode (1) and never turns it off.
            if (GamePlayDebug.playMode == (int)DebugRoot.PlayDataBaseMode.develop)
            {
                tutorialSkipButton.gameObject.SetActive(true);
            }

			if(SeriousNoticeWebviewUrl == null)
			{
				SeriousNoticeWebviewUrl = "http://content.example/Staging/Android/html/end/close_announce.html";
			}
        }

        /// <summary>
        /// Closes any open web view before the version text and the maintenance check. Error code
        /// 503 blocks taps on the main canvas and shows the maintenance page; resetting the code to
        /// 200 makes the page show only once per such error.
        /// </summary>
        internal void OpenTitle()
        {
            startAnimator.enabled = true;   
            touchFlag = false;

            UniWebUtils.Instance.CloseWebView();
            ECPNCheck.getMobileVersion();
            mobileVersion.text = "Ver. " + ECPNCheck.mobleNowVersion;

            // メンテナンス用処理
            if (DataMainService.ErrCode == 503)
            {
                mainCanvas.GetComponent<GraphicRaycaster>().enabled = false;
				ComponentUtils.SetActiveTransform(maintenancePopWindow, true);
                RectTransform displayPanel = maintenanceWebviewPanel.FindChild("DisplayPanel") as RectTransform;
                UniWebUtils.Instance.OpenWebViewAtRect("http://content.example/Live/Android/html/maintenance/maintenance.html", displayPanel);
                DataMainService.ErrCode = 200;
            } 
        }

        //タイトル画面表示中に呼ばれるメソッド
        internal void Update()
        {
            // Polls every frame while touchFlag is set, because the movie has to wait for the
            // start voice to finish.
            if (touchFlag)
            {
                GameStartLoad();
            }
			
        }
        /// <summary>
        /// Does nothing once touchFlag is set, so repeated taps are ignored. Random.Range with ints
        /// excludes its upper bound, so it returns 0, 1 or 2 and one of the voices "001" to "003"
        /// plays.
        /// </summary>
        public void OnGamestart()
        {
            if (!touchFlag)
            {
                touchFlag = true;
                clickAnimator.Play("ClickTitle");             
                dispatcher.Dispatch(Title.PlaySE, "SE024");

                int randomNumber = UnityEngine.Random.Range(0, 3);

                switch (randomNumber)
                {
                    case 0:
                        dispatcher.Dispatch(Title.PlayVoice, "001");
                        break;
                    case 1:
                        dispatcher.Dispatch(Title.PlayVoice, "002");
                        break;
                    case 2:
                        dispatcher.Dispatch(Title.PlayVoice, "003");
                        break;
                }
            }
        }

        public void OnPlayLogoSE()
        {
             dispatcher.Dispatch(Title.PlaySE, "SE024");
             dispatcher.Dispatch(Title.PlayVoice, "004");
        }

        public void OnPlayTitleSE()
        {
            dispatcher.Dispatch(Title.PlayBGM);
        }

        public void OnCarSwapSoundSE()
        {
            dispatcher.Dispatch(Title.PlaySE, "SE036stereo");
        }

        /// <summary>
        /// Finds the voice AudioSource by path on every call and starts the movie only when that
        /// source is not playing, so the movie waits for whatever voice is playing at the time.
        /// </summary>
        public void GameStartLoad()
        {
            AudioSource bgmSource = GameObject.Find("SoundView").transform.FindChild("BundleServiceSoundManager/Voice_Manager").GetComponent<AudioSource>();

            if (!bgmSource.isPlaying && !started)
            {
                started = true;
                 dispatcher.Dispatch(Title.Movie_Opening);
                
            }
        }

        /// <summary>
        /// Reverses the maintenance popup: it hides the popup, closes the web view and gives taps
        /// back to the main canvas.
        /// </summary>
        public void CloseMaintenanceWindow()
        {
            ComponentUtils.SetActiveTransform(maintenancePopWindow, false);
            UniWebUtils.Instance.CloseWebView();
            mainCanvas.GetComponent<GraphicRaycaster>().enabled = true;
        }

        public void OpenCacheClearWindow()
        {
            ComponentUtils.SetActiveTransform(cacheClearWindow, true);
        }

        public void CloseCacheClearWindow()
        {
            ComponentUtils.SetActiveTransform(cacheClearWindow, false);
        }

        public void OnClickQuit()
        {
            Application.Quit();
        }

        /// <summary>
        /// Sets the redownload flag in player prefs to 1 before Unity's Caching.CleanCache clears
        /// the cached downloads.
        /// </summary>
        public void RunCacheClear()
        {
            PlayerPrefsUtils.SetIntToPlayerPrefs(BundleBaseService.assetReDownload, 1);
            Caching.CleanCache();
            ComponentUtils.SetActiveTransform(cacheClearWindow, false);
        }

        public void DebugModeTutorialSkip()
        {
            TutorialLoad.setDebugTotorialSkip();
        }

		/// <summary>
		/// Blocks the main canvas, shows the notice page, and fills the user id text from
		/// invitedCodeID plus the bought and free star counts from RootManageSingleton's current
		/// data.
		/// </summary>
		public void OpenSeriousNoticePopup()
		{
			ComponentUtils.SetActiveTransform(SeriousNoticePopupCanvas, true);
			mainCanvas.GetComponent<GraphicRaycaster>().enabled = false;
			RectTransform displayPanel = SeriousNoticeWebviewPanel.FindChild("DisplayPanel") as RectTransform;
			UniWebUtils.Instance.OpenWebViewAtRect(SeriousNoticeWebviewUrl,displayPanel);
			SeriousNoticeUserIdText.text = RootManageSingleton.Instance().AssetBunleAllInfo.invitedCodeID;
			SeriousNoticeBuyStarText.text = RootManageSingleton.Instance().AssetBunleAllInfo.userBuyStar.ToString();
			SeriousNoticeFreeStarText.text = RootManageSingleton.Instance().AssetBunleAllInfo.userFreeStar.ToString();
		}

		/// <summary>
		/// Closing dispatches Notice_WindowClose, which TitleMediator forwards as AssetDownload, so
		/// the asset download follows the notice.
		/// </summary>
		public void CloseSeriousNoticePopup()
		{
			UniWebUtils.Instance.CloseWebView();
			mainCanvas.GetComponent<GraphicRaycaster>().enabled = true;
			ComponentUtils.SetActiveTransform(SeriousNoticePopupCanvas, false);
			dispatcher.Dispatch(Title.Notice_WindowClose,"Title_NoticeData");
		}
    }
}
