/*
 * Wires the machine list screen to the garage. When the service dispatches the list's model, the
 * view is filled. The view's detail, sale, compose, deck-save and sound requests are re-dispatched
 * on the mediator's dispatcher under the command event keys. Listeners are added in OnRegister and
 * removed in OnRemove. The two branches of UpdateListeners must stay pairwise matched, or a
 * handler stays registered on the service dispatcher after removal.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Connects the machine list (change, sell, compose tabs) to the garage commands.
    /// </summary>
    public class GarageMachineSelectMediator : EventMediator
    {
        [Inject]
        public GarageMachineMainSelectView view { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        public override void OnRegister()
        {
            // The view is initialised before any listener is added, so no handler can run against
            // an uninitialised view.
            view.init();
            UpdateListeners(true);
        }

        public override void OnRemove()
        {
            UpdateListeners(false);
        }

        private void UpdateListeners(bool value)
        {
            if (value)
            {
                service.dispatcher.AddListener(GarageCmdMediaEvent.GarageMachineSelectView, InitMachineSelectView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GarageMachineDetailView, OnMachineDetailView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GarageSaleView, OnSaleView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GarageMachineComposeSelect, OnMachineComposeView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GarageDeckChange, OnDeckChange);
                view.dispatcher.AddListener("PlaySE", OnPlaySE);
                view.dispatcher.AddListener("PlayVoice", OnPlayVoice);
            }
            else
            {
                service.dispatcher.RemoveListener(GarageCmdMediaEvent.GarageMachineSelectView, InitMachineSelectView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageMachineDetailView, OnMachineDetailView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageSaleView, OnSaleView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageMachineComposeSelect, OnMachineComposeView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageDeckChange, OnDeckChange);
                view.dispatcher.RemoveListener("PlaySE", OnPlaySE);
                view.dispatcher.RemoveListener("PlayVoice", OnPlayVoice);
            }
        }

        private void InitMachineSelectView(IEvent evt)
        {
            // The payload must be a GarageMachineSelectModel; any other type throws an
            // InvalidCastException here.
            view.InitGarageMachineSelectViewData((GarageMachineSelectModel)evt.data);
        }

        private void OnMachineDetailView(IEvent evt)
        {
            // The view's event object is handed on as the payload, unchanged, and the command side
            // decides how to read it.
            dispatcher.Dispatch(GarageMediaCmdEvent.GarageMachineDetailView, evt);
        }

        private void OnSaleView(IEvent evt)
        {
            dispatcher.Dispatch(GarageMediaCmdEvent.GarageSaleView, evt);
        }

        private void OnMachineComposeView(IEvent evt)
        {
            dispatcher.Dispatch(GarageMediaCmdEvent.GarageMachineComposeView, evt);
        }

        private void OnDeckChange(IEvent evt)
        {
            // No checking happens here: the deck-change payload is forwarded as it came, and the
            // save is left to the command side.
            dispatcher.Dispatch(GarageMediaCmdEvent.GarageDeckChange, evt);
        }

        private void OnPlaySE(IEvent evt)
        {
            // Sound requests keep their string key on both hops, so the key spelled here must
            // match the view's and the listener's exactly.
            dispatcher.Dispatch("PlaySE", evt);
        }

        private void OnPlayVoice(IEvent evt)
        {
            dispatcher.Dispatch("PlayVoice", evt);
        }
    }
}
