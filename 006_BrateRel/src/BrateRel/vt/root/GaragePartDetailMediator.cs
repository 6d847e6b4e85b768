/*
 * Connects the part detail view to the garage service's dispatcher. Registration initialises the
 * view and subscribes to GaragePartDetailView events. Each payload is cast to
 * GaragePartDetailModel and passed to the view, and removal unsubscribes.
 */
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.api;

namespace BrateRel.vt.root
{
    public class GaragePartDetailMediator : EventMediator
    {
        [Inject]
        public GaragePartDetailView view { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        public override void OnRegister()
		{
            // The view is initialised before the listener is added, so init has already run when
            // the first event arrives.
            view.init();
			UpdateListeners (true);
		}

		public override void OnRemove()
		{
			UpdateListeners(false);
		}

        private void UpdateListeners(bool value)
        {
            if (value)
            {
                service.dispatcher.AddListener(GarageCmdMediaEvent.GaragePartDetailView, InitPartDetailView);
            }
            else
            {
                service.dispatcher.RemoveListener(GarageCmdMediaEvent.GaragePartDetailView, InitPartDetailView);
            }
        }

        private void InitPartDetailView(IEvent evt)
        {
            view.InitPartDetailViewData((GaragePartDetailModel)evt.data);

        }

    }
}
