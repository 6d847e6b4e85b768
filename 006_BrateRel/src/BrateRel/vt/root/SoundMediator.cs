/*
 * Routes sound events from the dispatcher to SoundView, honouring separate mute flags for BGM, SE
 * and voice, and runs BGM fades one step per frame. The fade handlers only set flags and a target
 * volume. Update then keeps calling the view's fade methods until they return false. A crossfade,
 * started by PlayVoice or the CrossFade event, lowers BGM to 0.2, waits while the Voice_Manager
 * source plays, then raises BGM back to model.volume.
 */
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

namespace BrateRel.vt.root{
	public class SoundMediator : EventMediator
	{
		[Inject]
		public SoundView view { get;set;}
		/// <summary>
		/// Fade state that Update reads every frame; CrossChangBGM marks the wait for the voice to
		/// finish during a crossfade.
		/// </summary>
		private bool FadeOutFlag = false;
		private bool FadeInFlag = false;
		private bool CrossFadeFlag = false;
		private bool CrossChangBGM = false;

		private string CrossChangeName;

		private bool Mute_BGM = false;
		private bool Mute_SE = false;
		private bool Mute_Voice = false;
		private int fadeCount;

		private float volume;

		private AudioSource source;

		public override void	OnRegister ()
		{
			view.init();
			dispatcher.Dispatch("SetSound",SoundSceneType.Title);
			UpdateListeners(true);
		}
		
		public override void OnRemove()
		{
			UpdateListeners(false);
		}

		/// <summary>
		/// The add and remove lists must name the same fourteen event/handler pairs so that
		/// OnRemove detaches everything OnRegister attached.
		/// </summary>
		private void UpdateListeners(bool value){

			if(value)
			{
				dispatcher.AddListener("PlayBGM",PlayBGM);
				dispatcher.AddListener("StopBGM",StopBGM);
				dispatcher.AddListener("PlaySE",PlaySE);
				dispatcher.AddListener("StopSE",StopSE);
				dispatcher.AddListener("LoopSE",LoopSE);
				dispatcher.AddListener("PlayVoice",PlayVoice);
				dispatcher.AddListener("MuteSE",MuteSE);
				dispatcher.AddListener("MuteBGM",MuteBGM);
				dispatcher.AddListener("MuteVoice",MuteVoice);
				dispatcher.AddListener("MuteOn",MuteOn);
				dispatcher.AddListener("MuteOff",MuteOff);
				dispatcher.AddListener("FadeIn",FadeInBGM);
				dispatcher.AddListener("FadeOut",FadeOutBGM);
				dispatcher.AddListener("CrossFade",CrossFadeBGM);

			}else{
				dispatcher.RemoveListener("PlayBGM",PlayBGM);
				dispatcher.RemoveListener("StopBGM",StopBGM);
				dispatcher.RemoveListener("PlaySE",PlaySE);
				dispatcher.RemoveListener("StopSE",StopSE);
				dispatcher.RemoveListener("LoopSE",LoopSE);
				dispatcher.RemoveListener("PlayVoice",PlayVoice);
				dispatcher.RemoveListener("MuteSE",MuteSE);
				dispatcher.RemoveListener("MuteBGM",MuteBGM);
				dispatcher.RemoveListener("MuteVoice",MuteVoice);
				dispatcher.RemoveListener("MuteOn",MuteOn);
				dispatcher.RemoveListener("MuteOff",MuteOff);
				dispatcher.RemoveListener("FadeIn",FadeInBGM);
				dispatcher.RemoveListener("FadeOut",FadeOutBGM);
				dispatcher.RemoveListener("CrossFade",CrossFadeBGM);
			}
		}

		private void StopBGM(IEvent name){

			view.StopBGM(name);
		}

		private void PlayBGM(IEvent name){

			if(!Mute_BGM){
				// The received event object itself is sent as the ChangeBGM payload, and then the
				// BGM source is played.
				dispatcher.Dispatch("ChangeBGM",name);
				view.PlayBGM();
			}
		}

		private void PlaySE(IEvent name){

			if(!Mute_SE)view.PlaySE(name);
		}

		private void StopSE(IEvent name){

			view.StopSE(name);
		}

		private void LoopSE(IEvent name){
		
			if(!Mute_SE)view.LoopSESet(name);
		}

		private void PlayVoice(IEvent name){
			if(!Mute_Voice){
				// Starting a crossfade first makes Update lower the BGM while this voice plays.
				CrossFadeBGM();
				view.PlayVoice(name);
			}
		}

		/// <summary>
		/// Acts as a toggle: muting goes through the StopBGM event, which this mediator handles by
		/// pausing BGM, and unmuting plays the BGM source again.
		/// </summary>
		private void MuteBGM(){
			if(Mute_BGM){
				Mute_BGM = false;
				view.PlayBGM();
			}else{
				Mute_BGM = true;
				dispatcher.Dispatch("StopBGM");
			}
		}
		
		/// <summary>
		/// Unmuting only clears the flag, so SE stopped when muting are not restarted.
		/// </summary>
		private void MuteSE(){
			if(Mute_SE){
				Mute_SE = false;
			}else{
				Mute_SE = true;
				dispatcher.Dispatch("StopSE");
			}
		}
		
		private void MuteVoice(){
			if(Mute_Voice){
				Mute_Voice = false;
			}else{
				Mute_Voice = true;
			}
		}

		private void FadeInBGM(IEvent evt){
			FadeInFlag = true;
			// evt.data must be a boxed float, or this cast throws InvalidCastException.
			volume = (float)evt.data;
		}

		private void FadeOutBGM(IEvent evt){
			FadeOutFlag = true;
			volume = (float)evt.data;
		}

		private void CrossFadeBGM(){
			CrossFadeFlag = true;
			CrossChangBGM = true;

			FadeInFlag = true;
			FadeOutFlag = true;

		}

		private void MuteOn(IEvent evt){

			view.MuteOn(evt);
		}

		private void MuteOff(IEvent evt){
			view.MuteOff(evt);
		}

		/// <summary>
		/// Update this instance.
		/// 
		/// サウンドのフェードインアウトの処理を呼び出している
		/// </summary>
		private void Update(){
			if(CrossFadeFlag){
				if(FadeOutFlag){
					// Lowers toward 0.2; the view returns false once the volume is at or below it,
					// which moves Update on to the wait.
					FadeOutFlag = view.FadeOutBGM(0.2f);
				}else if(CrossChangBGM){
					if(source == null)source = view.transform.FindChild("BundleServiceSoundManager/Voice_Manager").GetComponent<AudioSource>();

					// While the voice plays, each frame only increments fadeCount; once it stops,
					// the next frame begins the fade-in.
					if(!source.isPlaying){
						CrossChangBGM = false;
					}else{
						fadeCount++;
					}
				}else if(FadeInFlag){
					FadeInFlag = view.FadeInBGM(view.model.volume);
					fadeCount = 0;
					CrossFadeFlag = FadeInFlag;
				}
			}else{
				// If both flags are set, fade-in runs first and clears FadeOutFlag, so fade-in
				// wins.
				if(FadeInFlag){
					FadeInFlag = view.FadeInBGM(volume);
					FadeOutFlag = false;
				}
				if(FadeOutFlag){
					FadeOutFlag = view.FadeOutBGM(volume);
					FadeInFlag = false;
				}
			}
		}
	}
}
