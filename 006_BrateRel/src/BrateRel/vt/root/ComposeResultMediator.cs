/*
 * Connects the garage service's part and machine compose-result events to the result view, and
 * relays the view's sound-effect and voice requests through the mediator's own dispatcher.
 * Registration initialises the view and then subscribes, and removal detaches the same handlers.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
    public class ComposeResultMediator : EventMediator
    {
        [Inject]
        public ComposeResultView view { get; set; }
        
        [Inject]
        public IGarageMainService service { get; set; }

        public ComposeResultMediator()
        {
        }

        public override void OnRegister()
        {
            // The view is initialised before any listener is added, so a result event cannot reach
            // it uninitialised.
            view.init();
            UpdateListeners(true);
        }
        
        public override void OnRemove()
        {
            UpdateListeners(false);
        }

        /// <summary>
        /// True adds and false removes the same four handler pairs, and removal only detaches them
        /// because it passes identical method references.
        /// </summary>
        void UpdateListeners(bool value)
        {
            if (value)
            {
                service.dispatcher.AddListener(GarageCmdMediaEvent.GaragePartComposeResult, InitComposeResultView);
                service.dispatcher.AddListener(GarageCmdMediaEvent.GarageMachineComposeResult, InitMachineComposeResultView);
                view.dispatcher.AddListener("PlaySE", OnPlaySE);
                view.dispatcher.AddListener("PlayVoice", OnPlayVoice);
            }
            else
            {
                service.dispatcher.RemoveListener(GarageCmdMediaEvent.GaragePartComposeResult, InitComposeResultView);
                service.dispatcher.RemoveListener(GarageCmdMediaEvent.GarageMachineComposeResult, InitMachineComposeResultView);
                view.dispatcher.RemoveListener("PlaySE", OnPlaySE);
                view.dispatcher.RemoveListener("PlayVoice", OnPlayVoice);

            }
        }
        
        private void OnPlaySE( IEvent evt )
        {
            // The payload forwarded here is the whole view event, not its data.
            dispatcher.Dispatch ("PlaySE", evt);
        }
        
        private void OnPlayVoice( IEvent evt )
        {
            dispatcher.Dispatch("PlayVoice", evt);
        }

        private void InitComposeResultView(IEvent evt)
        {
            // A payload of another type throws InvalidCastException.
            view.InitComposeResult((ComposeResultModel)evt.data);
        }

        private void InitMachineComposeResultView(IEvent evt)
        {
            view.InitMachineComposeResult((MachineComposeResultModel)evt.data);
        }
    }
}
