/*
 * Connects the garage limit-break confirmation view to the rest of the app through StrangeIoC
 * event dispatchers. On registration it sets up the view and subscribes to one service event,
 * which fills the view with a confirmation model. It also subscribes to three view events, which
 * it turns into sound, voice and scene events on its own dispatcher. Removal drops the same four
 * listeners.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
    public class GarageLimitConfirmMediator : EventMediator
    {
        public GarageLimitConfirmMediator()
        {
        }

        // View
        [Inject]
        public GarageLimitConfirmView view { get; set; }

        // Service
        [Inject]
        public IGarageMainService service { get; set; }

        public override void OnRegister()
        {
            // The view is initialized before any listener is added, so a service event cannot
            // reach an unprepared view.
            view.init();
            this.UpdateListeners(true);
        }
        public override void OnRemove()
        {
            this.UpdateListeners(false);
        }

        /// <summary>
        /// True adds and false removes; each event/handler pair must match in both branches, or a
        /// handler stays attached after removal.
        /// </summary>
        private void UpdateListeners(bool value)
        {
            if (value)
            {
                service.dispatcher.AddListener(GarageCmdMediaEvent.GarageMachineLimitConfirm, this.InitLimitConfirmSelectView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GarageMachineLimitUpdate, this.OnMachineLimitUpdate);
                view.dispatcher.AddListener("LoadHomeShop", this.OnShopStart);
                view.dispatcher.AddListener(HomeEvent.HomeBack, this.OnBackHome);
            }
            else
            {
                service.dispatcher.RemoveListener(GarageCmdMediaEvent.GarageMachineLimitConfirm, this.InitLimitConfirmSelectView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageMachineLimitUpdate, this.OnMachineLimitUpdate);
                view.dispatcher.RemoveListener("LoadHomeShop", this.OnShopStart);
                view.dispatcher.RemoveListener(HomeEvent.HomeBack, this.OnBackHome);
            }
        }

        private void OnMachineLimitUpdate(IEvent evt)
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            // The sound effect is dispatched first, then the original event object is forwarded
            // unchanged.
            dispatcher.Dispatch(GarageMediaCmdEvent.GarageMachineLimitUpdate, evt);
        }

        private void InitLimitConfirmSelectView(IEvent evt)
        {
            // The cast assumes the event data is a LimitBreakConfirmModel; any other data throws
            // InvalidCastException.
            view.InitLimitConfirmSelectResult((LimitBreakConfirmModel)evt.data);
        }

        private void OnShopStart()
        {
            // Unity's integer Random.Range excludes the upper bound, so it yields 0, 1 or 2 and
            // the default case is never reached; for example, 1 plays voice "021".
            switch (Random.Range(0,3))
            {
                case 0:
                    dispatcher.Dispatch("PlayVoice", "020");
                    break;
                case 1:
                    dispatcher.Dispatch("PlayVoice", "021");
                    break;
                case 2:
                    dispatcher.Dispatch("PlayVoice", "022");
                    break;
                default:
                    break;
            }
            // The shop scene load is dispatched whichever voice was picked.
            dispatcher.Dispatch(HomeSceneEvent.LoadShopScene);
        }

        private void OnBackHome(IEvent evt)
        {
            dispatcher.Dispatch(HomeSceneEvent.BackHomeScene,evt);
        }
    }
}
