/*
 * Handles PLAY_LOOP by starting the shared tutorial timer, which begins dispatching per-frame
 * events.
 */
using UnityEngine;
using strange.extensions.command.impl;

namespace BrateRel.vt.root {
	public class TutorialStarCommand : Command {
		[Inject]
		public ITutorialTimer timer { get; set; }
		public TutorialStarCommand () {
		}

		public override void Execute () {
			this.Retain ();
			timer.PlayStart ();
			this.Release ();
		}
	}
}
