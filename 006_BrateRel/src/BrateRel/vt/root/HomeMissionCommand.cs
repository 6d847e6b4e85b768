/*
 * Loads page 1 of the mission list, parses it into HomeMissionModel and dispatches it as
 * GarageMissionView on the home service. Execute retains the command while the request is pending.
 * On success the handlers are detached, the model is dispatched and the command is released. On
 * failure code -1, the stored parameters are resent with the handlers still attached. With
 * isHomeFromLocalJson set, no request goes out: the listeners are detached at once and a bundled
 * JSON resource is dispatched synchronously.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using LitJson;

namespace BrateRel.vt.root
{
	public class HomeMissionCommand : EventBaseCommand
	{
		/// <summary>
		/// Kept on the command so the retry in OnResultUpdataFaild resends exactly the same
		/// parameters.
		/// </summary>
		public KeyValuePair<string, string>[] mParames;

		/// <summary>
		/// You should use the annotation CONTEXT_VIEW to inject your context view into
		/// commands that require access to it. Here, that view is the one used to
		/// bootstrap Strange.
		/// </summary>
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView {
			get; set;
		}

		[Inject]
		public IHomeService service {
			get;
			set;
		}
		
		public override void Execute ()
		{
			if (NavigationDialogUtils.StartActiveIndicator (contextView.GetComponent<MonoBehaviour> ())) {
				Retain ();
				SetDataLinsener (true, OnResultUpdataSuccess, OnResultUpdataFaild);
				mParames = new KeyValuePair<string, string>[1];
				mParames [0] = new KeyValuePair<string, string> ("pageIndex", "1");
				if (!GamePlayDebug.isHomeFromLocalJson) {
					dataServer.OnSetTableValues ("getPageMissionList", mParames);
				} else {
					// Listeners attached above are removed before the local path dispatches, since
					// no server result will arrive.
					SetDataLinsener (false, OnResultUpdataSuccess, OnResultUpdataFaild);
					TextAsset textResult = (TextAsset)Resources.Load("initJson/MissionInit");
					HomeMissionModel model = JsonMapper.ToObject<HomeMissionModel> (textResult.ToString ());
					service.dispatcher.Dispatch (GarageCmdMediaEvent.GarageMissionView, model);
					NavigationDialogUtils.StopActiveIndicator ();
					Release ();
				}
			}
		}

		public void OnResultUpdataSuccess (IEvent evt)
		{
			SetDataLinsener (false, OnResultUpdataSuccess, OnResultUpdataFaild);
			HomeMissionModel model=null;
			model = JsonMapper.ToObject<HomeMissionModel> (evt.data.ToString ());
			service.dispatcher.Dispatch (GarageCmdMediaEvent.GarageMissionView, model);
			NavigationDialogUtils.StopActiveIndicator ();
			Release ();
		}

		public void OnResultUpdataFaild (IEvent evt)
		{
			int eve= (int)evt.data;
			// No Release on -1: the command stays retained until the retried request ends.
			if (eve == -1) {
				dataServer.OnSetTableValues ("getPageMissionList", mParames);
			} else {
				NavigationDialogUtils.StopActiveIndicator ();
				dispatcher.Dispatch (SceneLoadEvent.LoadTitleScene);
				SetDataLinsener (false, OnResultUpdataSuccess, OnResultUpdataFaild);
				Release ();
			}
		}

	}

}
