/*
 * Connects the title screen view to the rest of the game through events. OnRegister first runs the
 * view's init. It then subscribes handlers to the view's dispatcher (opening movie, sound effect,
 * BGM, voice, notice close) and to the mediator's own dispatcher (title open, notice open), and
 * finally asks for the title sound set. OnRemove removes the same seven pairs, so a listener added
 * in one method must be removed in the other. Most handlers relay: the data string of a view event
 * becomes the argument of a global PlaySE, PlayVoice or AssetDownload event. Title holds the
 * string keys that these events are matched by.
 */
using UnityEngine;
using System.Security.Cryptography.X509Certificates;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
    public class TitleMediator : strange.extensions.mediation.impl.EventMediator
    {
        [Inject]
        public TitleView view{get;set;}
        public override void OnRegister()
        {
            view.init();
			view.dispatcher.AddListener(Title.Movie_Opening, OnGameSart);
			view.dispatcher.AddListener(Title.PlaySE, OnPlaySE);           
			view.dispatcher.AddListener(Title.PlayBGM, PlayBgm);
            view.dispatcher.AddListener(Title.PlayVoice,OnPlayVoice);
			dispatcher.AddListener(Title.Open, OnOpenTitle);
			dispatcher.AddListener(Title.Notice_Open, OnOpenNotice);
			view.dispatcher.AddListener(Title.Notice_WindowClose, OnNoticeWindowClose);
            dispatcher.Dispatch("SetSound",SoundSceneType.Title);
        }

		public override void OnRemove ()
		{
			view.dispatcher.RemoveListener(Title.Movie_Opening, OnGameSart);
			view.dispatcher.RemoveListener(Title.PlaySE, OnPlaySE);
			view.dispatcher.RemoveListener(Title.PlayBGM, PlayBgm);
            view.dispatcher.RemoveListener(Title.PlayVoice, OnPlayVoice);
			dispatcher.RemoveListener(Title.Open, OnOpenTitle);
			dispatcher.RemoveListener(Title.Notice_Open, OnOpenNotice);
			view.dispatcher.RemoveListener(Title.Notice_WindowClose, OnNoticeWindowClose);
        }

        /// <summary>
        /// Reached when TitleView dispatches Movie_Opening after the start voice has finished. It
        /// plays the sound effect and then requests the movie scene.
        /// </summary>
        public void OnGameSart()
        {
            dispatcher.Dispatch("PlaySE", "SE036stereo");
			dispatcher.Dispatch(SceneLoadEvent.LoadMovieScene);
        }

        public void OnPlaySE(IEvent evt)
        {
            dispatcher.Dispatch("PlaySE", evt.data.ToString());
        }

        public void OnPlayVoice(IEvent evt)
        {
            dispatcher.Dispatch("PlayVoice", evt.data.ToString());
        }

        public void OnOpenTitle()
        {
            view.OpenTitle();
        }

		public void OnOpenNotice ()
		{
			view.OpenSeriousNoticePopup ();
		}

        public void PlayBgm()
        {
            dispatcher.Dispatch("PlayBGM", "BGM001");
        }

		/// <summary>
		/// The view sends "Title_NoticeData" when the notice popup closes, and that string is
		/// passed on unchanged as the asset download payload.
		/// </summary>
		public void OnNoticeWindowClose (IEvent evt)
		{
			dispatcher.Dispatch (Title.AssetDownload, evt.data.ToString ());
		}
    }

	/// <summary>
	/// Event keys are compared as strings, so each value must stay distinct from every other key
	/// used on the same dispatcher.
	/// </summary>
	class Title
	{
		//init
		public const string Open = "Title_Open";

		//Webview
		public const string Maintenance_Open = "Title_MaintenanceOpen";

		//OnClick
		public const string Gamestart = "Title_GameEnd";
		public const string Gamequit = "Title_GameQuit";
		public const string Cacheclear = "Title_GameCacheClear";
		public const string Exec_CacheClear = "Title_Exec_CacheClear";

        //Debug
        public const string isConditonU24SkipDebug = "Title_TutorialSkipDebug";

		//GameStart
		public const string Tutorial_Add = "Title_GameTutorialAdd";
		public const string Movie_Opening = "Title_MovieOpening";
		public const string PlaySE = "Title_PlaySE";
        public const string PlayVoice = "Title_PlayVoice";
		public const string PlayBGM = "Title_PlayBGM";
		public const string CarRandomSwap = "Title_CarRandomSwap";

		//テキスト修正
		public const string modifyScreenText="Title_modifyScreenText";
        //重要なお知らせ
        public const string Notice_Open = "Title_NoticeOpen";
        public const string Notice_WindowClose = "Title_NoticeWindowClose";
		public const string AssetDownload ="Title_AssetDownload";
    }
}
