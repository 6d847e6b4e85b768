/*
 * Resumes play after a pause by restoring timeScale to 1 before restarting the timer, so per-frame
 * events run at normal speed again.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

namespace BrateRel.vt.root {
	public class TutorialReplayCommand : EventCommand {
		[Inject]
		public ITutorialTimer gameTimer { get; set; }
		public TutorialReplayCommand () {
		}

		// ----------
		// overwrite
		// ----------
		override public void Execute () {
			this.Retain ();
			Time.timeScale = 1f;
			gameTimer.PlayStart ();
			this.Release ();
		}
	}
}
