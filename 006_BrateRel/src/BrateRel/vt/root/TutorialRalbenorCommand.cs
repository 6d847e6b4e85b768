/*
 * Starts a registration request through the data server and waits for its success or failure
 * event; both handlers detach the listeners so each request is handled once.
 */
using UnityEngine;
using LitJson;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using Telravel.OpenAuth1;

namespace BrateRel.vt.root {
	public class TutorialRalbenorCommand : EventBaseCommand {
		public TutorialRalbenorCommand () : base() {
		}

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }


		public override void Execute () {
			this.Retain ();
			RegisterClientLinsener (true, OnRegistToRalbenorSuccess, OnRegistToRalbenorFailed);
			dataServer.OnUserRegist (3);
			this.Release ();
		}

		private void OnRegistToRalbenorSuccess (strange.extensions.dispatcher.eventdispatcher.api.IEvent evt) {
			// On success a stored flag is set, the web view is hidden, the title scene is loaded
			// and the object named TutorialContextView is destroyed.
			PlayerPrefsUtils.SetIntToPlayerPrefs ("RalbenorLoginFlag", 1);
			RegisterClientLinsener (false, OnRegistToRalbenorSuccess, OnRegistToRalbenorFailed);
			MonoSingleton<UniWebUtils>.Instance.HideWebView ();	
			dispatcher.Dispatch (SceneLoadEvent.LoadTitleScene);
			GameObject.Destroy (GameObject.Find ("TutorialContextView"));
		}

		private void OnRegistToRalbenorFailed (strange.extensions.dispatcher.eventdispatcher.api.IEvent evt) {
			RegisterClientLinsener (false, OnRegistToRalbenorSuccess, OnRegistToRalbenorFailed);
			int result = (int)evt.data;
			// A result of -1 keeps the current scene; any other failure code loads the title
			// scene.
			if (result != -1) {
				dispatcher.Dispatch (SceneLoadEvent.LoadTitleScene);
			}
		}
	}
}
