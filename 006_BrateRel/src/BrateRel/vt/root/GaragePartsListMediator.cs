/*
 * Connects GaragePartsListView to the garage service and to the application-wide dispatcher.
 * OnRegister initializes the view and then subscribes. OnRemove unsubscribes through the same
 * method, which lists identical event and handler pairs so that every added listener is removed.
 * Data coming from the service is handed to the view, and events from the view are dispatched
 * again under GarageMediaCmdEvent names, or unchanged names for sound, with the original event as
 * payload.
 */
using UnityEngine;


namespace BrateRel.vt.root{

	public class GaragePartsListMediator : strange.extensions.mediation.impl.EventMediator
	{
		[Inject] public GaragePartsListView view {get; set;}

		[Inject] public IGarageMainService service {get; set;}
        
        public override void OnRegister ()
        {
            // The view is initialized before any listener is added, so a service event can only
            // reach a view that is already initialized.
            view.init ();
			UpdateListeners (true);
        }

		public override void OnRemove ()
		{
			UpdateListeners (false);
		}
		/// <summary>
		/// Updates the listeners.
		/// </summary>
		/// <param name="value">If set to <c>true</c> value.</param>
		private void UpdateListeners(bool value)
		{
			// Passing true adds the listeners and passing false removes them. The two branches
			// must stay symmetrical, or handlers will remain attached after removal.
			if (value)
			{
                service.dispatcher.AddListener(GarageCmdMediaEvent.GaragePartsListView,  InitPartsListView);
				view.dispatcher.AddListener(GarageViewMediaEvent.GaragePartDetailView, OnPartSeletView);
				view.dispatcher.AddListener(GarageViewMediaEvent.GaragePartComposeView, OnPartComposeView);
				view.dispatcher.AddListener(GarageViewMediaEvent.GaragePartsSaleView, OnPartSaleView);

				// Sound requests from the view keep their string event names when they are
				// forwarded.
				view.dispatcher.AddListener("PlaySE", OnPlaySE);
				view.dispatcher.AddListener("PlayVoice", OnPlayVoice);
			}
			else
			{
                service.dispatcher.RemoveListener(GarageCmdMediaEvent.GaragePartsListView,  InitPartsListView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GaragePartDetailView, OnPartSeletView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GaragePartComposeView, OnPartComposeView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GaragePartsSaleView, OnPartSaleView);

				view.dispatcher.RemoveListener("PlaySE", OnPlaySE);
				view.dispatcher.RemoveListener("PlayVoice", OnPlayVoice);
	        }
		}

		private void OnPartSeletView(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
		{
  			// The whole IEvent is passed on, not evt.data, so receivers get the wrapper object.
  			dispatcher.Dispatch(GarageMediaCmdEvent.GaragePartDetailView, evt );
		}
		private void OnPartComposeView(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
		{
			dispatcher.Dispatch(GarageMediaCmdEvent.GaragePartComposeView, evt);
			// Opening the compose view also sends PlayVoice directly with a plain string payload,
			// not an IEvent.
			dispatcher.Dispatch("PlayVoice", "016");
		}
		private void OnPartSaleView(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
		{
			dispatcher.Dispatch(GarageMediaCmdEvent.GarageSaleView, evt );
		}
		private void OnPlaySE(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
		{
			dispatcher.Dispatch ("PlaySE",evt);
		}
		private void OnPlayVoice(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
		{
			dispatcher.Dispatch ("PlayVoice", evt);
		}
		/// <summary>
		/// Inits the parts list view.
		/// </summary>
		/// <param name="evt">Evt.</param>
		private void InitPartsListView (strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
		{
            // The cast throws if the payload is another type. A null payload is passed to the view
            // as null.
            view.InitGaragePartsListViewData((GaragePartsListModel)evt.data);
		}
	}
}
