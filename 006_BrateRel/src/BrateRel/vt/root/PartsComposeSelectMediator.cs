/*
 * Strange mediator that connects PartsComposeSelectView to the rest of the app. On registration it
 * initialises the view and subscribes. The service's GaragePartComposeView event opens the view
 * with the GaragePartComposeModel in its data. The view's detail, confirm, sound and voice events
 * are re-sent on the mediator's own dispatcher, with detail and confirm using GarageMediaCmdEvent
 * names.
 */
using UnityEngine;

namespace BrateRel.vt.root
{
    public class PartsComposeSelectMediator : strange.extensions.mediation.impl.EventMediator
    {
        [Inject]
        public PartsComposeSelectView view { get; set; }
        [Inject]
        public IGarageMainService service { get; set; }

        public override void OnRegister()
        {
            // view.init runs before any listener is added, so the view is set up before the
            // service can send it data.
            view.init();
            UpdateListeners(true);
        }

        public override void OnRemove()
        {
            UpdateListeners(false);
        }

        /// <summary>
        /// Adds or removes the same five listeners; a new one must go in both branches so OnRemove
        /// detaches everything OnRegister attached.
        /// </summary>
        void UpdateListeners(bool value)
        {
            if (value)
            {
                service.dispatcher.AddListener(GarageCmdMediaEvent.GaragePartComposeView, InitPartComposeView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GaragePartDetailView, OnPartDetailView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GarageComposeConfirmView, OnPartComposeConfirmView);
                view.dispatcher.AddListener("PlaySE", OnPlaySE);
                view.dispatcher.AddListener("PlayVoice", OnPlayVoice);
            }
            else
            {
                service.dispatcher.RemoveListener(GarageCmdMediaEvent.GaragePartComposeView, InitPartComposeView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GaragePartDetailView, OnPartDetailView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageComposeConfirmView, OnPartComposeConfirmView);
                view.dispatcher.RemoveListener("PlaySE", OnPlaySE);
                view.dispatcher.RemoveListener("PlayVoice", OnPlayVoice);
            }
        }

        private void OnPartDetailView(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
        {
            // Passes the whole event object, not evt.data, as the payload; the confirm handler
            // below does the same.
            dispatcher.Dispatch(GarageMediaCmdEvent.GaragePartDetailView, evt);
        }

        private void OnPartComposeConfirmView(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
        {
            dispatcher.Dispatch(GarageMediaCmdEvent.GarageComposeConfirmView, evt);
        }

        private void OnPlaySE(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
        {
            dispatcher.Dispatch("PlaySE", evt);
        }

        private void OnPlayVoice(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
        {
            dispatcher.Dispatch("PlayVoice", evt);
        }

        private void InitPartComposeView(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
        {
            // evt.data must be a GaragePartComposeModel, or the cast throws.
            view.InitGarageComposeViewData((GaragePartComposeModel)evt.data);
        }

    }
}
