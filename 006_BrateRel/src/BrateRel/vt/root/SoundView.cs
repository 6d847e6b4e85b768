/*
 * Drives three AudioSources found by GameObject name (BGM_Manager, SE_Manager, Voice_Manager),
 * each looked up on first use and then cached. Clips are chosen by comparing evt.data.ToString()
 * with the names in model.clip; the first match plays and no match does nothing. The fade methods
 * move BGM volume by a tenth of model.volume per call and return true while more steps remain, so
 * the caller repeats them every frame.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root{
	public class SoundView : View
	{
		private AudioSource sourcePlayBGM;

		private AudioSource sourcePlaySE;
	
		private AudioSource sourcePlayVoice;

		[Inject]
		public IEventDispatcher dispatcher {get;set;}
		
		[Inject]
		public ISoundModel model{get;set;}

		internal  void init()
		{
			GameObject gObj = new GameObject("BundleServiceSoundManager");

			// Throws if no GameObject named SoundView exists.
			gObj.transform.parent = GameObject.Find("SoundView").transform;
		}

		internal void PlayBGM(){
			if(sourcePlayBGM == null)
				sourcePlayBGM = GameObject.Find("BGM_Manager").GetComponent<AudioSource>();

			sourcePlayBGM.Play();
		}

		internal void StopBGM(IEvent evt){

			if(sourcePlayBGM == null)
				sourcePlayBGM = GameObject.Find("BGM_Manager").GetComponent<AudioSource>();
			
			// Pauses instead of stopping; PlayBGM later calls Play on the same source.
			sourcePlayBGM.Pause();
		}

		internal void PlaySE(IEvent evt){
			
			if(sourcePlaySE == null)
				sourcePlaySE = GameObject.Find("SE_Manager").GetComponent<AudioSource>();

			for(int i=0;i<model.clip.Length;i++){
				if(model.clip[i].name == evt.data.ToString()){
					// PlayOneShot leaves the source's clip unchanged, so a clip set by LoopSESet
					// stays in place.
					sourcePlaySE.PlayOneShot(model.clip[i]);
					break;
				}
			}
		}

		internal void StopSE(IEvent evt){
			if(sourcePlaySE == null)
				sourcePlaySE = GameObject.Find("SE_Manager").GetComponent<AudioSource>();
			
			sourcePlaySE.Stop();
		}

		internal void LoopSESet(IEvent evt){
			if(sourcePlaySE == null)
				sourcePlaySE = GameObject.Find("SE_Manager").GetComponent<AudioSource>();
			
			// If the requested clip is already playing, nothing changes, so repeated LoopSE events
			// do not restart it.
			if(sourcePlaySE.isPlaying){
				if(sourcePlaySE.clip.name != evt.data.ToString()){
				sourcePlaySE.loop = true;
					for(int i=0;i<model.clip.Length;i++){
						if(model.clip[i].name == evt.data.ToString()){
							sourcePlaySE.clip = model.clip[i];
							sourcePlaySE.Play();
							break;
						}
					}
				}
			}else{
				sourcePlaySE.loop = true;
				for(int i=0;i<model.clip.Length;i++){
					if(model.clip[i].name == evt.data.ToString()){
						sourcePlaySE.clip = model.clip[i];
						sourcePlaySE.Play();
						break;
					}
				}
			}
		}

		internal void LoopSEPlay(){
			if(sourcePlaySE == null)
				sourcePlaySE = GameObject.Find("SE_Manager").GetComponent<AudioSource>();
				
			if(!sourcePlaySE.isPlaying){
				sourcePlaySE.Play();
			}
		}

		internal void PlayVoice(IEvent evt){
			if(sourcePlayVoice == null)
				sourcePlayVoice = GameObject.Find("Voice_Manager").GetComponent<AudioSource>();
			
			// Voice never loops, so the mediator's wait on isPlaying during a crossfade can end.
			sourcePlayVoice.loop = false;
			for(int i=0;i<model.clip.Length;i++){
				if(model.clip[i].name == evt.data.ToString()){
					sourcePlayVoice.clip = model.clip[i];
					sourcePlayVoice.Play();
					break;
				}
			}
		}

		internal bool FadeInBGM(float vol){

			if(sourcePlayBGM == null)
				sourcePlayBGM = GameObject.Find("BGM_Manager").GetComponent<AudioSource>();

			// The target is model.volume, not vol. For example, with model.volume 0.8 and a source
			// at 0.4, each call adds 0.08 until the volume reaches 0.8, where it is clamped and
			// false is returned.
			if(model.volume <= sourcePlayBGM.volume){
				sourcePlayBGM.volume = model.volume;
				return false;
			}else{
				sourcePlayBGM.volume += model.volume/10.0f;
				return true;
			}
		}

		internal bool FadeOutBGM(float vol){
			if(sourcePlayBGM == null)
				sourcePlayBGM = GameObject.Find("BGM_Manager").GetComponent<AudioSource>();
				
				// Steps down by a tenth of model.volume until the volume is at or below vol, then
				// sets it to exactly vol and returns false.
				if(sourcePlayBGM.volume <= vol){
					sourcePlayBGM.volume = vol;
					return false;
				}else{
					sourcePlayBGM.volume -= model.volume/10.0f;
					return true;
				}
		}

		internal void MuteOn(IEvent evt){
			// evt.data names the GameObject whose AudioSource is muted.
			AudioSource source = GameObject.Find(evt.data.ToString()).GetComponent<AudioSource>();
			source.mute = true;
		}
		
		internal void MuteOff(IEvent evt){
			AudioSource source = GameObject.Find(evt.data.ToString()).GetComponent<AudioSource>();
			source.mute = false;
		}
	
	}
}
