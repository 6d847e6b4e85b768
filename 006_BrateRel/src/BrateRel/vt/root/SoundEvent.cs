/*
 * Declares the string keys for sound events, a command that switches the sound setup for a scene,
 * and the names of the sound manager objects. SoundSetCommand reads a SoundSceneType from the
 * event data and passes it to the injected ISoundModel, which prepares audio sources and clips for
 * that scene.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.implicitBind.api;
using strange.extensions.injector;
using strange.extensions.context.api;
using strange.extensions.dispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using Telravel.Http;

namespace BrateRel.vt.root {
	public class SoundEvent
	{
		public const string PlayBGM = "PlayBGM";
		public const string StopBGM = "StopBGM";
		public const string PlaySE = "PlaySE";
		public const string StopSE = "StopSE";
		public const string LoopSE = "LoopSE";
		public const string PlayVoice = "PlayVoice";
		
		// サウンド系
		public const string Set = "SetSound";
		public const string ChangeBGM = "ChangeBGM";
		/// <summary>
		/// The Toggle_Mute_* constants and the Mute* constants hold identical strings, so each pair
		/// works as one event key.
		/// </summary>
		public const string Toggle_Mute_BGM = "MuteBGM";
		public const string Toggle_Mute_SE = "MuteSE";
		public const string Toggle_Mute_Voice = "MuteVoice";
		public const string MuteBGM = "MuteBGM";
		public const string MuteSE = "MuteSE";
		public const string MuteVoice = "MuteVoice";
		public const string MuteOn = "MuteOn";
		public const string MuteOff = "MuteOff";
		public const string FadeIn = "FadeIn";
		public const string FadeOut = "FadeOut";
		public const string CrossFade = "CrossFade";
	}
	public class SoundSetCommand : EventCommand
	{
		/**
		 * View
		 */
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }
		
		[Inject] public ISoundModel model { get; set; }
		
		public override void Execute ()
		{
			Retain ();
			
			// evt.data must hold a boxed SoundSceneType; a value of any other type makes the cast
			// throw before SetSound runs.
			model.SetSound((SoundSceneType)evt.data);
			Release ();
		}
	}

	public class SoundItems
	{
		/* BGMにしてもSEにしても持っている必要がある為 */
		public const string SoundManager = "BundleServiceSoundManager";
		/// <summary>
		/// SoundModel.Init searches for these three names and also assigns them, and it parents all
		/// three objects under SoundView/BundleServiceSoundManager.
		/// </summary>
		public const string BGM_Manager = "BGM_Manager";
		public const string SE_Manager = "SE_Manager";
		public const string Voice_Manager = "Voice_Manager";
	}
}
