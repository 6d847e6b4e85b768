/*
 * Runs once when the context starts, attaching a TutorialLoop to the context view and publishing
 * it as the shared ITutorialTimer.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace BrateRel.vt.root {
	public class StartTutorialAppCommand : Command {
		public StartTutorialAppCommand () {
		}

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		[Inject(ContextKeys.CONTEXT)]
		public IContext context { get; set; }

		public override void Execute () {
			this.Retain ();
			if (context != Context.firstContext) {
				
			}
			contextView.AddComponent<TutorialLoop> ();
			ITutorialTimer v_timer = contextView.GetComponent<TutorialLoop> ();
			// Binding to this value means the pause, replay and play-loop commands all control
			// this same component.
			injectionBinder.Bind<ITutorialTimer> ().ToValue (v_timer);
			this.Release ();
		}			
	}
}
