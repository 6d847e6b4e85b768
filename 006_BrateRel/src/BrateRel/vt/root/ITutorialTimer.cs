/*
 * Only a play start/stop pair, without IGameTimer's home and GameOver calls.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
	public interface ITutorialTimer
	{
		void PlayStart();
		void PlayStop();

	}
}
