/*
 * Connects the tutorial entry view to the rest of the application. View events for starting the
 * game, starting the takeover link and loading the play scene are re-dispatched on the context
 * dispatcher. The context's EnableInputNameAfterRalbenorLink event opens the view's name input.
 * OnRegister calls view.init before OnTutorialStartOption because that method uses the canvases
 * that init finds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using strange.extensions.mediation.impl;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
	public class TutorialMediator : EventMediator
	{
		[Inject]
		public TutorialView view { get; set; }
		
		public TutorialMediator() {
			
		}
		
		public override void OnRegister() {
			view.init ();
			view.dispatcher.AddListener(TutorialEvent.HomeOpening, OnHomeSart);
			view.dispatcher.AddListener(TutorialEvent.RalbenorStart, OnRalbenorStart);
			view.dispatcher.AddListener(TutorialViewMediaEvent.LoadPlayScene, OnTutorialPlayScene);			
			dispatcher.AddListener(TutorialEvent.EnableInputNameAfterRalbenorLink, OnInputNameActive);
			view.OnTutorialStartOption();
		}
		
		public override void OnRemove()
		{
			view.dispatcher.RemoveListener(TutorialEvent.HomeOpening, OnHomeSart);
			view.dispatcher.RemoveListener(TutorialEvent.RalbenorStart, OnRalbenorStart);
			view.dispatcher.RemoveListener(TutorialViewMediaEvent.LoadPlayScene, OnTutorialPlayScene);
			dispatcher.RemoveListener(TutorialEvent.EnableInputNameAfterRalbenorLink, OnInputNameActive);
		}
		public void OnRalbenorStart()
		{
			dispatcher.Dispatch(TutorialEvent.RalbenorLink);
		}

		public void OnHomeSart()
		{
			dispatcher.Dispatch(SceneLoadEvent.LoadHomeScene, HomeSceneEvent.LoadTutorialScene);
			// Runs after the home scene load is requested and removes the whole tutorial context
			// object along with this mediator's view.
			GameObject.Destroy(GameObject.Find("TutorialContextView"));
		}
		
		public void OnTutorialPlayScene(IEvent evt)
		{
			// The whole incoming event, not only its name payload, is passed on as the command
			// payload.
			dispatcher.Dispatch(TutorialMediaCmdEvent.LoadPlayScene, evt);
		}

		public void OnInputNameActive()
		{
			view.OnInputNameActive ();
		}
	}
}
