/*
 * Connects the limit-selection view to the application's event dispatchers. On register it
 * initializes the view and subscribes its handlers, and on remove it unsubscribes the same set.
 * The service's GarageMachineLimitSelect event carries a LimitBreakSelectModel that fills the
 * view. Detail, sound effect and voice requests raised by the view are re-dispatched on the
 * mediator's own dispatcher.
 */
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine.UI;
using UnityEngine;
using LitJson;

namespace BrateRel.vt.root{
	public class GarageLimitSelectMediator : EventMediator{
		[Inject]
		public GarageLimitSelectView view { get; set;}

		[Inject]
		public IGarageMainService service {get; set;}

		public override void OnRegister() {
			// init runs before the listeners are added, so the widget references exist by the time
			// a select event can arrive.
			view.init ();
			UpdateListeners(true);
		}
			
		public override void OnRemove(){
			UpdateListeners(false);
		}

		/// <summary>
		/// The true and false branches must list the same event and handler pairs, or a handler
		/// would stay attached after OnRemove.
		/// </summary>
		private void UpdateListeners(bool value){
			if (value) {
				service.dispatcher.AddListener (GarageCmdMediaEvent.GarageMachineLimitSelect, InitLimitSelectView);
				view.dispatcher.AddListener (GarageViewMediaEvent.GarageMachineDetailView, OnMachineDetailSeletView);
				view.dispatcher.AddListener ("PlaySE", OnPlaySE);
				view.dispatcher.AddListener ("PlayVoice", OnPlayVoice);
			} else {
				service.dispatcher.RemoveListener (GarageCmdMediaEvent.GarageMachineLimitSelect, InitLimitSelectView);
				view.dispatcher.RemoveListener (GarageViewMediaEvent.GarageMachineDetailView, OnMachineDetailSeletView);
				view.dispatcher.RemoveListener ("PlaySE", OnPlaySE);
				view.dispatcher.RemoveListener ("PlayVoice", OnPlayVoice);
			}
		}

		private void OnMachineDetailSeletView(IEvent evt){
			dispatcher.Dispatch (GarageMediaCmdEvent.GarageMachineDetailView, evt);
		}

		private void OnPlaySE(IEvent evt){
			dispatcher.Dispatch ("PlaySE", evt);
		}

		private void OnPlayVoice(IEvent evt){
			dispatcher.Dispatch ("PlayVoice", evt);
		}

		private void InitLimitSelectView(IEvent evt){
			// The cast assumes the event data is a LimitBreakSelectModel.
			view.InitGarageLimitViewData ((LimitBreakSelectModel)evt.data);
		}
	}
}
