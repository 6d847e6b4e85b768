/*
 * Bridges a compose-confirm view and the garage service to the context dispatcher. On registration
 * it initializes the view, then subscribes to the service's confirm event and to the view's
 * update, shop, back-home and sound events; removal unsubscribes the same set. Service data is
 * pushed into the view, while view events are re-dispatched on the mediator's own dispatcher.
 */
using System;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BrateRel.vt.root
{
	public class MachineComposeConfirmMediator : EventMediator
	{
		public MachineComposeConfirmMediator()
		{
		}

		[Inject]
		public MachineComposeConfirmView view { get; set; }

		[Inject]
		public IGarageMainService service { get; set; }

		public override void OnRegister()
		{
			// The view is initialized before any listener is attached, so no event reaches it
			// before init has run.
			this.view.init();
			this.UpdateListeners(true);
		}

		public override void OnRemove()
		{
			this.UpdateListeners(false);
		}

		/// <summary>
		/// True adds every subscription and false removes the same pairs, so both branches must
		/// keep identical event keys and handlers.
		/// </summary>
		private void UpdateListeners(bool value)
		{
			if (value)
			{
				this.service.dispatcher.AddListener(GarageCmdMediaEvent.GarageMachineComposeConfiorm, new EventCallback(InitComposeConfirmView));
				this.view.dispatcher.AddListener(GarageViewMediaEvent.GarageMachineComposeUpdate, new EventCallback(OnMachineComposeUpdate));
				this.view.dispatcher.AddListener("LoadHomeShop", new EmptyCallback(OnShopStart));
				this.view.dispatcher.AddListener(HomeEvent.HomeBack, new EventCallback(OnBackHome));
				this.view.dispatcher.AddListener("PlaySE", new EventCallback(OnPlaySE));
				this.view.dispatcher.AddListener("PlayVoice", new EventCallback(OnPlayVoice));
			}
			else
			{
				this.service.dispatcher.RemoveListener(GarageCmdMediaEvent.GarageMachineComposeConfiorm, new EventCallback(InitComposeConfirmView));
				this.view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageMachineComposeUpdate, new EventCallback(OnMachineComposeUpdate));
				this.view.dispatcher.RemoveListener("LoadHomeShop", new EmptyCallback(OnShopStart));
				this.view.dispatcher.RemoveListener(HomeEvent.HomeBack, new EventCallback(OnBackHome));
				this.view.dispatcher.RemoveListener("PlaySE", new EventCallback(OnPlaySE));
				this.view.dispatcher.RemoveListener("PlayVoice", new EventCallback(OnPlayVoice));
			}
		}

		private void OnMachineComposeUpdate(IEvent evt)
		{
			base.dispatcher.Dispatch(GarageMediaCmdEvent.GarageMachineComposeUpdate, evt);
		}

		private void OnPlaySE(IEvent evt)
		{
			base.dispatcher.Dispatch("PlaySE", evt);
		}

		private void OnPlayVoice(IEvent evt)
		{
			base.dispatcher.Dispatch("PlayVoice", evt);
		}

		/// <summary>
		/// The event payload must be a GarageMachineComposeModel, or the cast throws
		/// InvalidCastException.
		/// </summary>
		private void InitComposeConfirmView(IEvent evt)
		{
			this.view.InitComposeConfirmView((GarageMachineComposeModel)evt.data);
		}

		private void OnShopStart()
		{
			// The integer overload excludes the upper bound, so num is 0, 1 or 2 and the default
			// branch never runs; one of three voice keys plays before the shop scene loads.
			int num = UnityEngine.Random.Range(0, 3);
			switch (num)
			{
			case 0:
				base.dispatcher.Dispatch("PlayVoice", "020");
				break;
			case 1:
				base.dispatcher.Dispatch("PlayVoice", "021");
				break;
			case 2:
				base.dispatcher.Dispatch("PlayVoice", "022");
				break;
			default:
				break;
			}
			base.dispatcher.Dispatch(HomeSceneEvent.LoadShopScene);
		}

		private void OnBackHome(IEvent evt)
		{
			// Home objects are shown before the back-home scene event is sent along with the
			// original event.
			HomeManageSingleton.Instance().setHomeObjectShow(true);
			base.dispatcher.Dispatch(HomeSceneEvent.BackHomeScene, evt);
		}
	}
}
