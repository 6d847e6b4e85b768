/*
 * Connects MachineComposeMatSelectView and the garage service through strange event dispatchers.
 * The view is initialised when the mediator registers, compose data sent by the service is pushed
 * into the view, and the view's detail, confirm and sound events are forwarded to the mediator's
 * own dispatcher.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

namespace BrateRel.vt.root {
	public class MachineComposeMatSelectMediator : EventMediator {
		[Inject]
		public MachineComposeMatSelectView view { get; set; }
		[Inject]
		public IGarageMainService service { get; set; }

		/// <summary>
		/// init runs before any listener is attached, so a compose event from the service can only
		/// reach a view that is already initialised.
		/// </summary>
		public override void OnRegister() {

			view.init ();
			UpdateListeners(true);
		}

		public override void OnRemove() {
			UpdateListeners(false);
		}

		/// <summary>
		/// One switch adds or removes the same five handlers. Both branches must list the same
		/// event and handler pairs, so that OnRemove detaches everything OnRegister attached.
		/// </summary>
		private void UpdateListeners(bool value) {
			if (value) {
				service.dispatcher.AddListener(GarageCmdMediaEvent.GarageMachineComposeView, InitMachineComposeView);
				view.dispatcher.AddListener(GarageViewMediaEvent.GarageMachineDetailView, OnMachineDetailView);
				view.dispatcher.AddListener(GarageViewMediaEvent.GarageMachineComposeConfirmView, OnMachineComposeConfirmView);
				view.dispatcher.AddListener("PlaySE", OnPlaySE);
				view.dispatcher.AddListener("PlayVoice", OnPlayVoice);
			} else {
				service.dispatcher.RemoveListener(GarageCmdMediaEvent.GarageMachineComposeView, InitMachineComposeView);
				view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageMachineDetailView, OnMachineDetailView);
				view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageMachineComposeConfirmView, OnMachineComposeConfirmView);
				view.dispatcher.RemoveListener("PlaySE", OnPlaySE);
				view.dispatcher.RemoveListener("PlayVoice", OnPlayVoice);
			}
		}

		private void InitMachineComposeView(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt) {
			// The event data must be a GarageMachineComposeModel; the explicit cast throws
			// InvalidCastException for any other type.
			view.InitGarageComposeViewData ((GarageMachineComposeModel)evt.data);
		}

		private void OnMachineDetailView(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt) {
			// Passes on the whole event object, not only its data, under the matching
			// GarageMediaCmdEvent key.
			dispatcher.Dispatch(GarageMediaCmdEvent.GarageMachineDetailView, evt);
		}

		private void OnMachineComposeConfirmView(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt) {
			dispatcher.Dispatch(GarageMediaCmdEvent.GarageMachineComposeConfirmView, evt);
		}

		private void OnPlaySE(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt) {
			// The string key stays the same; only the dispatcher changes, from the view's to the
			// mediator's.
			dispatcher.Dispatch("PlaySE", evt);
		}
		private void OnPlayVoice(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt) {
			dispatcher.Dispatch("PlayVoice", evt);
		}
	}
}
