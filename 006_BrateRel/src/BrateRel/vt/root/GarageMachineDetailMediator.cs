/*
 * Connects the machine detail view to the garage service's dispatcher. On registration it
 * initialises the view and subscribes to GarageMachineDetailView events. Each event's payload is
 * cast to GarageMachineDetailModel and handed to the view, and on removal the listener is
 * unsubscribed.
 */
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.api;

namespace BrateRel.vt.root
{
    public class GarageMachineDetailMediator : EventMediator
    {
        [Inject]
        public GarageMachineDetailView view { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        public override void OnRegister()
		{
            view.init();
			UpdateListeners (true);
		}

		public override void OnRemove()
		{
			UpdateListeners(false);
		}

        /// <summary>
        /// Adding and removing use the same method group, so the removal matches the earlier
        /// subscription.
        /// </summary>
        private void UpdateListeners(bool value)
        {
            if (value)
            {
                service.dispatcher.AddListener(GarageCmdMediaEvent.GarageMachineDetailView, InitMachineDetailView);
            }
            else
            {
                service.dispatcher.RemoveListener(GarageCmdMediaEvent.GarageMachineDetailView, InitMachineDetailView);
            }
        }

        private void InitMachineDetailView(IEvent evt)
        {
            view.InitMachineDetailViewData((GarageMachineDetailModel)evt.data);
            
        }

    }
}
