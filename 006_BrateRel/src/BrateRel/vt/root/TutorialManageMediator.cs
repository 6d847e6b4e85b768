/*
 * Connects the tutorial play view to the context-wide event dispatcher. On registration it
 * initializes the view and forwards the context's two per-frame update events to view.UpdateGame
 * and view.UpdatePlay. It also relays the view's pause and replay requests as TutorialEvent
 * commands, and OnRemove undoes the same subscriptions that OnRegister made.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using strange.extensions.mediation.impl;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
	public class TutorialManageMediator : EventMediator
	{
		[Inject]
		public TutorialManageView view { get; set; }
		
		public TutorialManageMediator() {
			
		}
		
		public override void OnRegister() {
			view.init ();
			UpdateListeners(true);
			view.dispatcher.AddListener(TutorialViewMediaEvent.PauseCommand, OnRequestPlayPause);
			view.dispatcher.AddListener(TutorialViewMediaEvent.RepalyCommand, OnRequestReplay);
		}
		
		public override void OnRemove()
		{
			UpdateListeners(false);
			view.dispatcher.RemoveListener(TutorialViewMediaEvent.PauseCommand, OnRequestPlayPause);
			view.dispatcher.RemoveListener(TutorialViewMediaEvent.RepalyCommand, OnRequestReplay);
		}
		
		/// <summary>
		/// UpdateListener adds the handlers when value is true and removes them when false, so one
		/// method serves both registration and removal.
		/// </summary>
		private void UpdateListeners(bool value) {
			dispatcher.UpdateListener(value, TutorialEvent.GAME_PLAY_FIXUPDATE, GamePlayUpdate);
			dispatcher.UpdateListener(value, TutorialEvent.GAME_PLAY_UPDATE, GameUpdate);
		}
		
		public void OnRequestPlayPause() {
			dispatcher.Dispatch (TutorialEvent.PauseCommand);
		}
		
		public void OnRequestReplay() {
			dispatcher.Dispatch (TutorialEvent.ReplayCommand);
		}
			
		public void GamePlayUpdate() {
			view.UpdateGame ();
		}
		
		public void GameUpdate() {
			view.UpdatePlay ();
		}
		
	}
}
