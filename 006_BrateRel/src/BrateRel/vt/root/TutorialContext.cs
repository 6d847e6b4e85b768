/*
 * Wires the tutorial context: two per-frame events cross the context bridge, two views get
 * mediators, and six events map to commands, with the start command allowed to run only once.
 * contextUnbind removes the same bindings and is called by TutorialRoot when it is destroyed.
 */
using UnityEngine;
using strange.extensions.context.impl;
using strange.extensions.context.api;
using strange.extensions.command.impl;

namespace BrateRel.vt.root {
	public class TutorialContext : MVCSContext {
		public TutorialContext (MonoBehaviour view) : base(view) {
		}

		public TutorialContext (MonoBehaviour view, ContextStartupFlags flags) : base(view, flags) {
		}

		protected override void mapBindings () {
			// Bridged so the per-frame events that TutorialLoop dispatches also reach listeners in
			// other contexts.
			base.crossContextBridge.Bind (TutorialEvent.GAME_PLAY_FIXUPDATE);
			base.crossContextBridge.Bind (TutorialEvent.GAME_PLAY_UPDATE);
			this.mediationBinder.Bind<TutorialView> ().To<TutorialMediator> ();
			this.mediationBinder.Bind<TutorialManageView> ().To<TutorialManageMediator> ();

			this.commandBinder.Bind (TutorialEvent.RalbenorLink).To<TutorialRalbenorCommand> ();
			this.commandBinder.Bind (TutorialEvent.PauseCommand).To<TutorialPauseCommand> ();
			this.commandBinder.Bind (TutorialEvent.ReplayCommand).To<TutorialReplayCommand> ();
			this.commandBinder.Bind (TutorialEvent.PLAY_LOOP).To<TutorialStarCommand> ();
			this.commandBinder.Bind (TutorialMediaCmdEvent.LoadPlayScene).To<TutorialPlayCommand> ();
			// Once() drops this binding after its first run, so the timer is bound a single time
			// per context.
			this.commandBinder.Bind (ContextEvent.START).To<StartTutorialAppCommand> ().Once ();
		}

		public void contextUnbind () {
			// Mediation bindings are removed by fetching the binding object first, unlike command
			// bindings, which are removed by their event key.
			this.mediationBinder.Unbind<TutorialView> (this.mediationBinder.GetBinding<TutorialView> ());
			this.mediationBinder.Unbind<TutorialManageView> (this.mediationBinder.GetBinding<TutorialManageView> ());
			base.crossContextBridge.Unbind (TutorialEvent.GAME_PLAY_FIXUPDATE);
			base.crossContextBridge.Unbind (TutorialEvent.GAME_PLAY_UPDATE);
			// Removed by its event key like the others; contextUnbind must stay in step with
			// mapBindings, so anything added there needs a matching removal here.
			this.commandBinder.Unbind (TutorialEvent.RalbenorLink);
			this.commandBinder.Unbind (TutorialEvent.PLAY_LOOP);
			this.commandBinder.Unbind (TutorialEvent.ReplayCommand);
			this.commandBinder.Unbind (TutorialEvent.PauseCommand);
			this.commandBinder.Unbind (TutorialMediaCmdEvent.LoadPlayScene);
			this.commandBinder.Unbind (ContextEvent.START);
		}
	}
}
