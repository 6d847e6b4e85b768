/*
 * Connects ComposeSelectView to the rest of the app as a StrangeIoC event mediator. It passes the
 * service's compose-data event to the view and sends the view's detail, confirm, sound and voice
 * requests back out on the context dispatcher. Registration initializes the view before any
 * listener is added, and removal detaches the same set of listeners.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root {
	public class ComposeSelectMediator : EventMediator {

		[Inject]
		public ComposeSelectView view { get; set; }

		[Inject]
		public IGarageMainService service { get; set; }

		public override void OnRegister() {

			// init runs first, so the view is ready before a GaragePartComposeView event can reach
			// it.
			view.init();
			UpdateListeners(true);
		}

		public override void OnRemove() {

			UpdateListeners(false);
		}

		private void UpdateListeners(bool value) {

			if(value) {

				service.dispatcher.AddListener(GarageCmdMediaEvent.GaragePartComposeView, InitPartComposeView);
				view.dispatcher.AddListener(GarageViewMediaEvent.GaragePartDetailView, OnPartDetailView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GarageComposeConfirmView, OnPartComposeConfirmView);
                view.dispatcher.AddListener("PlaySE", OnPlaySE);
                view.dispatcher.AddListener("PlayVoice", OnPlayVoice);

			} else {

				service.dispatcher.RemoveListener(GarageCmdMediaEvent.GaragePartComposeView, InitPartComposeView);
				view.dispatcher.RemoveListener(GarageViewMediaEvent.GaragePartDetailView, OnPartDetailView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageComposeConfirmView, OnPartComposeConfirmView);
                view.dispatcher.RemoveListener("PlaySE", OnPlaySE);
                view.dispatcher.RemoveListener("PlayVoice", OnPlayVoice);
			}
		}
        private void OnPartDetailView(IEvent evt) {

            // Dispatches the whole IEvent as the payload rather than evt.data, so receivers must
            // unwrap it. The confirm, SE and voice handlers below do the same.
            dispatcher.Dispatch(GarageMediaCmdEvent.GaragePartDetailView, evt);
        }

        private void OnPartComposeConfirmView(IEvent evt) {

            dispatcher.Dispatch(GarageMediaCmdEvent.GarageComposeConfirmView, evt);
        }

        private void OnPlaySE(IEvent evt) {
            dispatcher.Dispatch("PlaySE", evt);
        }

        private void OnPlayVoice(IEvent evt) {
            dispatcher.Dispatch("PlayVoice", evt);
        }

		private void InitPartComposeView(IEvent evt) {

			// The service's event data must be a GaragePartComposeModel; any other type makes the
			// cast throw.
			view.InitGarageComposeViewData((GaragePartComposeModel)evt.data);
		}
	}

}
