/*
 * Paired start and stop calls for home and play, plus GameOver; no dispatcher.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
	public interface IGameTimer
	{

		void HomeStart();
		void HomeStop();
		void PlayStart();
		void PlayStop();
		void GameOver();

	}
}
