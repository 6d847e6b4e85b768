/*
 * Holds three AudioSources, two clip arrays and a volume. It can set sound by SoundSceneType or
 * change BGM by name.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
	public interface ISoundModel
	{
		AudioSource sourceBGM{ get; set;}
		AudioSource sourceSE{ get; set;}
		AudioSource sourceVoice{ get; set;}
		AudioClip[] BGMClip{ get; set;}
		AudioClip[] clip{ get; set;}


		void SetSound(SoundSceneType type);
		
		void ChangeBGM(string name);

		float volume{ get; set;}


	}
}
