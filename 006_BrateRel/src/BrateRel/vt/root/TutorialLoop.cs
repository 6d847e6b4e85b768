/*
 * Acts as the tutorial's ITutorialTimer: PlayStart and PlayStop toggle a flag, and while the flag
 * is set each Update and FixedUpdate dispatches a per-frame tutorial event.
 */
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root {
	public class TutorialLoop : MonoBehaviour, ITutorialTimer {
		private bool tutorialUpdates;

		public TutorialLoop () {
			tutorialUpdates = false;
		}

		[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		public void PlayStart () {
			tutorialUpdates = true;
			// Also flips the shared GameLoop flag so game updates follow the tutorial state.
			GameLoop.GameUpdates = true;
		}

		public void PlayStop () {
			tutorialUpdates = false;
			GameLoop.GameUpdates = false;
		}

		void FixedUpdate () {
			if (tutorialUpdates && dispatcher != null) {
				dispatcher.Dispatch (TutorialEvent.GAME_PLAY_FIXUPDATE);
			}
		}

		void Update () {
			if (tutorialUpdates && dispatcher != null) {
				dispatcher.Dispatch (TutorialEvent.GAME_PLAY_UPDATE);
			}
		}
	}
}
