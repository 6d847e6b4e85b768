/*
 * Connects the collection (library) view to the rest of the garage. When the service signals that
 * the library should open, the view fills itself. When the user asks for a machine or part detail
 * in the view, the request is passed to the context dispatcher under the matching command event.
 * Listeners are added on register after view.init, and removed on remove.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
namespace BrateRel.vt.root
{
	public class GarageLibraryMediator : EventMediator
	{
		[Inject]
		public GarageLibraryView view { get; set; }

		[Inject]
		public IGarageMainService service { get; set; }

		public override void OnRegister()
		{
			view.init ();
			UpdateListeners(true);
		}
		public override void OnRemove()
		{
			UpdateListeners(false);
		}
		/// <summary>
		/// Both branches handle the same three handlers, so they must name identical keys and
		/// method references, or a listener stays attached after removal.
		/// </summary>
		private void UpdateListeners(bool value)
		{
			if(value)
			{
				service.dispatcher.AddListener(GarageCmdMediaEvent.GarageLibraryView,InitLibraryView);
				view.dispatcher.AddListener(GarageViewMediaEvent.GarageMachineDetailView,OnMachineLibDetailView);
				view.dispatcher.AddListener(GarageViewMediaEvent.GaragePartDetailView,OnPartLibDetailView);
			}
			else
			{
				service.dispatcher.RemoveListener(GarageCmdMediaEvent.GarageLibraryView,InitLibraryView);
				view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageMachineDetailView,OnMachineLibDetailView);
				view.dispatcher.RemoveListener(GarageViewMediaEvent.GaragePartDetailView,OnPartLibDetailView);
			}
		}
		private void InitLibraryView()
		{
			view.InitLibraryViewData ();
		}
		private void OnPartLibDetailView(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
		{
			// The whole IEvent is sent as the payload, so the receiver gets the event wrapping the
			// detail model rather than the model itself.
			dispatcher.Dispatch(GarageMediaCmdEvent.GaragePartDetailView,evt);
		}
		private void OnMachineLibDetailView(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
		{
			dispatcher.Dispatch(GarageMediaCmdEvent.GarageMachineDetailView,evt);
		}
	}
}
