/*
 * Holds on/off flags for BGM, SE and voice, and a Reset method.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
	public interface ILocalSettingModel
	{
		bool isBgmOn{get; set;}
		bool isSeOn{get; set;}
		bool isVoiceOn{get; set;}


		void Reset();
		


	}
}
