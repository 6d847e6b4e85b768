/*
 * Reports a finished mission and shows its result. The event's MissionUpdateModel supplies
 * category, mission type, difficulty and page index for a "missionComplete" request. On success
 * the response is parsed into HomeMissionModel. Its presentGetCount and missionFinishCount
 * overwrite the profile's mailCount and missionFinishCount in HomeManageSingleton, and the model
 * is dispatched as GarageMissionResultView. Failure code -1 resends the stored parameters; other
 * codes return to the title scene. With isHomeFromLocalJson set, a bundled resource goes through
 * the same steps without a request.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using LitJson;

namespace BrateRel.vt.root
{
	public class HomeMissionUpdateCommand : EventBaseCommand
	{
        public KeyValuePair<string, string>[] mParames;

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
                // evt.data must hold a MissionUpdateModel; any other payload makes this cast
                // throw.
                MissionUpdateModel model = (MissionUpdateModel)evt.data;
                this.mParames = new KeyValuePair<string, string>[4];
				// Each value is sent as its ToString text, in the order category, missionType,
				// difficulty, pageIndex.
				this.mParames [0] = new KeyValuePair<string, string> ("category", model.missionActivedType.ToString());
                this.mParames[1] = new KeyValuePair<string, string>("missionType", model.missionType.ToString());
                this.mParames[2] = new KeyValuePair<string, string>("difficulty", model.difficulty.ToString());
                this.mParames[3] = new KeyValuePair<string, string>("pageIndex", model.pageIndex.ToString());
                if (!GamePlayDebug.isHomeFromLocalJson)
                {
                dataServer.OnSetTableValues ("missionComplete", mParames);
				} else {
					SetDataLinsener (false, OnResultUpdataSuccess, OnResultUpdataFaild);
					TextAsset textResult = (TextAsset)Resources.Load("initJson/MissionResult");
					HomeMissionModel model1 = JsonMapper.ToObject<HomeMissionModel> (textResult.ToString ());
					// The local path updates the profile counters just as OnResultUpdataSuccess
					// does, so both paths leave the same state.
					HomeManageSingleton.Instance().homeManageModel.profileInfo.mailCount = model1.presentGetCount;
					HomeManageSingleton.Instance().homeManageModel.profileInfo.missionFinishCount = model1.missionFinishCount;
					service.dispatcher.Dispatch (GarageCmdMediaEvent.GarageMissionResultView,model1);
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
				// Profile counters change before the dispatch, so handlers of
				// GarageMissionResultView already read the new counts.
				HomeManageSingleton.Instance().homeManageModel.profileInfo.mailCount = model.presentGetCount;
				HomeManageSingleton.Instance().homeManageModel.profileInfo.missionFinishCount = model.missionFinishCount;
			service.dispatcher.Dispatch (GarageCmdMediaEvent.GarageMissionResultView,model);
			NavigationDialogUtils.StopActiveIndicator ();
			Release ();
		}

		public void OnResultUpdataFaild (IEvent evt)
		{
			int eve= (int)evt.data;
			// As in the mission list command, the retry keeps the command retained; Release runs
			// once its flow ends.
			if (eve == -1) {
                dataServer.OnSetTableValues ("missionComplete", mParames);
				return;
			} else {
				NavigationDialogUtils.StopActiveIndicator ();
				dispatcher.Dispatch (SceneLoadEvent.LoadTitleScene);
				SetDataLinsener (false, OnResultUpdataSuccess, OnResultUpdataFaild);
			}
			Release ();
		}

	}

}
