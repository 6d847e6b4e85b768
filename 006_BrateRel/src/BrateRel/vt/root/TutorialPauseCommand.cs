/*
 * Stops the tutorial timer and freezes Unity time by setting timeScale to zero;
 * TutorialReplayCommand undoes both.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;

namespace BrateRel.vt.root {
	public class TutorialPauseCommand : EventCommand {
		[Inject]
		public ITutorialTimer gameTimer { get; set; }
		public TutorialPauseCommand () {
		}

		// ----------
		// overwrite
		// ----------
		override public void Execute () {
			this.Retain ();
			gameTimer.PlayStop ();
			Time.timeScale = 0f;
			this.Release ();
		}
	}
}
