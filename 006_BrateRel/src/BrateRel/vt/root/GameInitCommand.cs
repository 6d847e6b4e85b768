/*
 * Runs once when the root context starts. It caps the frame rate, triggers the sound setup, copies
 * debug options from a scene object into static GamePlayDebug fields, applies the saved mute
 * switches and then requests the title scene. Each step finishes inside Execute, in this order, so
 * the mute events follow "SetSound" and the title load is requested last.
 */
using System;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
	public class GameInitCommand : EventCommand
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView{ get; set;}

		[Inject]
		public ILocalSettingModel settingModel{ get; set;}

		public GameInitCommand ()
		{
		}

		public override void Execute ()
		{
			Retain();
			// Unity only honours targetFrameRate while vSyncCount is 0, so this must be set before
			// the 30 fps cap.
			QualitySettings.vSyncCount = 0;
			Application.targetFrameRate = 30;
			// The payload is the index of the level loaded now; RootContext maps "SetSound" to
			// SoundSetCommand in initsoundBindings.
			dispatcher.Dispatch("SetSound", Application.loadedLevel);
			CheckLocalSetting();
			Release();
		}


		private void CheckLocalSetting()
		{
			//測試用資料，檢查測試模式 及 選關
			IsDebugMode();

			CheckSoundSetting();

			//前往 初始化 Scene
			OpenTitle();

		}

		/// <summary>
		/// 檢查音效 開/關 認定並設定
		/// </summary>
		private void CheckSoundSetting()
		{
			//取出值並設定
			settingModel.isBgmOn = Convert.ToBoolean(PlayerPrefsUtils.GetIntFromPlayerPrefs("BGMSwitch",1));
			// Each switch defaults to 1 when its key is missing, and Convert.ToBoolean treats any
			// non-zero int as true, so only a stored 0 leads to a mute event below.
			settingModel.isSeOn =  Convert.ToBoolean(PlayerPrefsUtils.GetIntFromPlayerPrefs("SESwitch",1));
			settingModel.isVoiceOn = Convert.ToBoolean(PlayerPrefsUtils.GetIntFromPlayerPrefs("VoiceSwitch",1));

			//立即 關啟音效
			if(!settingModel.isBgmOn)
			{
				dispatcher.Dispatch("MuteBGM");
			}
			if(!settingModel.isSeOn)
			{
				dispatcher.Dispatch("MuteSE");
			}
			if(!settingModel.isVoiceOn)
			{
				dispatcher.Dispatch("MuteVoice");
			}
		}

		/// <summary>
		/// 檢查是否為 DEBUG 模式
		/// </summary>
		private void IsDebugMode()
		{
			//DEBUGROOT
			DebugRoot debugRoot = GameObject.Find("DebugRoot").GetComponent<DebugRoot>();
			
			// GameObject.Find returns null when no active object named DebugRoot exists, so this
			// command needs that object in the starting scene.
			GamePlayDebug.isLoadFromResources = debugRoot.isLoadFromResources;
			GamePlayDebug.courseId = debugRoot.courseId;
			GamePlayDebug.rankLevel = debugRoot.rankLevel;
			GamePlayDebug.isLoadCarInfoFromView = debugRoot.isLoadCarInfoFromView;
			GamePlayDebug.coefficient = debugRoot.coefficient;
			GamePlayDebug.mainCar = debugRoot.mainCar;
			GamePlayDebug.npcCar = debugRoot.npcCar;
			GamePlayDebug.isHomeFromLocalJson = debugRoot.isHomeFromLocalJson; 
			GamePlayDebug.isPlayFromLocalJson = debugRoot.isPlayFromLocalJson; 
			GamePlayDebug.playMode = (int)debugRoot.playDataBaseMode;
			GamePlayDebug.mobileVersion = debugRoot.mobileVersion;
			GamePlayDebug.serviceBaseUrl = debugRoot.serviceBaseUrl;
		}

		private void OpenTitle()
		{
			dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
		}
	}
}
