/*
 * Bridges a UI view and the application-wide event dispatcher. The view's button and sound events
 * are relayed or turned into game events, and one context event is passed down to the view.
 * OnRegister initialises the view and then subscribes, and OnRemove unsubscribes before tearing
 * the view down. Sound on/off switches are saved in PlayerPrefs and their new state is shown back
 * on the view.
 */
using UnityEngine;

using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;



namespace BrateRel.vt.root
{
	public class UIMediator : EventMediator
	{
		public UIMediator ()
		{
		}
		
		[Inject]
		public UIView uiView
		{
			get;
			set;
		}

		/// <summary>
		/// Runs when the mediator is registered: the view is initialised before the first voice
		/// request and before its listeners are attached.
		/// </summary>
		public override void OnRegister()
		{

			uiView.init ();
			dispatcher.Dispatch ("PlayVoice","048");
			UpdateListeners(true);
		}

		/// <summary>
		/// Listeners are detached before unInit, in the reverse order of OnRegister.
		/// </summary>
		public override void OnRemove()
		{
			UpdateListeners(false);
			uiView.unInit ();
		}

		/// <summary>
		/// True subscribes and false unsubscribes the same pairs. Only Ui_InitParameter is heard on
		/// the context dispatcher, and all others come from the view's own dispatcher.
		/// </summary>
		private void UpdateListeners(bool value)  
		{
			if(value)
			{
				dispatcher.AddListener("Ui_InitParameter", InitUIParameter);
				uiView.dispatcher.AddListener("Ui_GamePlayPause", OnRequestGamePause);
				uiView.dispatcher.AddListener("Ui_GamePlayStop", OnRequestGameStop);
				uiView.dispatcher.AddListener("Ui_GameReplay", OnRequestGameReplay);
				uiView.dispatcher.AddListener("Ui_BackToHome", OnBackHome);
				uiView.dispatcher.AddListener("Ui_SoundOnOff", OnSoundOnOff);
				uiView.dispatcher.AddListener("PlayBGM", OnPlayBGM);

				uiView.dispatcher.AddListener("LoopSE", OnLoopSE);
				uiView.dispatcher.AddListener("StopSE", OnStopSE);
				uiView.dispatcher.AddListener("PlaySE", OnPlaySE);
				uiView.dispatcher.AddListener("PlayVoice", OnPlayVoice);

			}
			else
			{
				dispatcher.RemoveListener("Ui_InitParameter", InitUIParameter);
				uiView.dispatcher.RemoveListener("Ui_GamePlayPause", OnRequestGamePause);
				uiView.dispatcher.RemoveListener("Ui_GamePlayStop", OnRequestGameStop);
				uiView.dispatcher.RemoveListener("Ui_GameReplay", OnRequestGameReplay);
				uiView.dispatcher.RemoveListener("Ui_BackToHome", OnBackHome);
				uiView.dispatcher.RemoveListener("Ui_SoundOnOff", OnSoundOnOff);
				uiView.dispatcher.RemoveListener("PlayBGM", OnPlayBGM);
				uiView.dispatcher.RemoveListener("LoopSE", OnLoopSE);
				uiView.dispatcher.RemoveListener("PlaySE", OnPlaySE);
				uiView.dispatcher.RemoveListener("StopSE", OnStopSE);
				uiView.dispatcher.RemoveListener("PlayVoice", OnPlayVoice);
			}
		}

		private void OnRequestGameStop()
		{
			dispatcher.Dispatch(GameEvent.GAME_OVER);
		}

		/// <summary>
		/// The looping SE001 is started before GAME_REPLAY is sent.
		/// </summary>
		private void OnRequestGameReplay()
		{
			dispatcher.Dispatch ("LoopSE", "SE001");

			dispatcher.Dispatch(GameEvent.GAME_REPLAY);
		}

		/// <summary>
		/// Playing sound effects are stopped before SE047 plays, and the pause event is sent last.
		/// </summary>
		private void OnRequestGamePause()
		{
			dispatcher.Dispatch ("StopSE");
			dispatcher.Dispatch ("PlaySE", "SE047");
			dispatcher.Dispatch(GameEvent.GAME_PAUSE);
		}
		
		public void OnBackHome()
		{
			dispatcher.Dispatch("StopSE");
			// A time scale of 0 is reset to 1 before the home scene loads, so the next scene does
			// not start frozen.
			if (Time.timeScale == 0) {
				Time.timeScale = 1f; 
			}
			dispatcher.Dispatch (SceneLoadEvent.LoadHomeScene, HomeSceneEvent.LoadPlayScene);
		}

		/// <summary>
		/// Each relay forwards the view's whole IEvent as the data of a context event with the same
		/// name.
		/// </summary>
		private void OnPlayBGM(IEvent evt)
		{
			dispatcher.Dispatch("PlayBGM",evt);
		}

		private void OnPlaySE(IEvent evt)
		{
			dispatcher.Dispatch("PlaySE",evt);
		}

		private void OnLoopSE(IEvent evt)
		{
			dispatcher.Dispatch("LoopSE",evt);
		}
		private void OnPlayVoice(IEvent evt)
		{
			dispatcher.Dispatch("PlayVoice",evt);
		}

		private void OnStopSE()
		{
			dispatcher.Dispatch("StopSE");
		}

		/// <summary>
		/// evt.data must be a SoundType, or the cast throws. A switch never saved reads as 1. For
		/// example, a stored 1 makes the flag true, so 0 is written and the view gets false. Types
		/// outside the three cases change nothing but still play SE047.
		/// </summary>
		private void OnSoundOnOff(IEvent evt)
		{
			SoundType type = (SoundType)evt.data;
			switch (type) {
			case SoundType.BGM:
				bool isBgmMute = System.Convert.ToBoolean (PlayerPrefsUtils.GetIntFromPlayerPrefs ("BGMSwitch", 1));
				dispatcher.Dispatch ("MuteBGM");
				if (isBgmMute) {
					PlayerPrefsUtils.SetIntToPlayerPrefs ("BGMSwitch", 0);
				} else {
					PlayerPrefsUtils.SetIntToPlayerPrefs ("BGMSwitch",1);
				}
				uiView.ResetSountButtonText(type,!isBgmMute);
				break;
			case SoundType.SE:
				bool isSeMute = System.Convert.ToBoolean (PlayerPrefsUtils.GetIntFromPlayerPrefs ("SESwitch", 1));
				dispatcher.Dispatch ("MuteSE");
				if (isSeMute) {
					PlayerPrefsUtils.SetIntToPlayerPrefs ("SESwitch", 0);
				} else {
					PlayerPrefsUtils.SetIntToPlayerPrefs ("SESwitch",1);
				}
				uiView.ResetSountButtonText(type,!isSeMute);
				break;
			case SoundType.Voice:
				bool isVoiceMute = System.Convert.ToBoolean (PlayerPrefsUtils.GetIntFromPlayerPrefs ("VoiceSwitch", 1));
				dispatcher.Dispatch ("MuteVoice");
				if (isVoiceMute) {
					PlayerPrefsUtils.SetIntToPlayerPrefs ("VoiceSwitch", 0);
				} else {
					PlayerPrefsUtils.SetIntToPlayerPrefs ("VoiceSwitch",1);
				}
				uiView.ResetSountButtonText(type,!isVoiceMute);
				break;
			}

			dispatcher.Dispatch("PlaySE","SE047");
		}
		
		/// <summary>
		/// The event data is not used. It only fills the car view, time bonus and skill parts of
		/// the view.
		/// </summary>
		public void InitUIParameter(IEvent evt)
		{
			uiView.UiInitCarView ();

			uiView.UiTimeBonus ();
			
			uiView.skillSet ();
		}

	}
}
