/*
 * Relays a garage limit result from the service to its view, and passes the view's sound requests
 * on to the wider app. OnRegister prepares the view and subscribes, and OnRemove unsubscribes the
 * same handlers.
 */
namespace BrateRel.vt.root
{
    using strange.extensions.mediation.impl;
    using strange.extensions.dispatcher.eventdispatcher.api;

    public class GarageLimitResultMediator : EventMediator
    {
        public GarageLimitResultMediator(){}

        [Inject]
        public GarageLimitReusltView view { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        public override void OnRegister(){
        
            // Runs before any listener is added, so the view is set up before a limit result can
            // reach InitLimitResult.
            view.init ();
            UpdateListeners (true);

        }

        /// <summary>
        /// Mediator removed, do cleanup
        /// </summary>
        public override void OnRemove()
        {
            UpdateListeners(false);
        }


        /// <summary>
        /// True adds and false removes the same three method-group handlers.
        /// </summary>
        private void UpdateListeners(bool value)
        {
            if (value)
            {
                service.dispatcher.AddListener(GarageCmdMediaEvent.GarageMachineLimitResult, InitLimitResultView);
                view.dispatcher.AddListener("PlaySE", OnPlaySE);
                view.dispatcher.AddListener("PlayVoice", OnPlayVoice);
            }
            else
            {
                service.dispatcher.RemoveListener(GarageCmdMediaEvent.GarageMachineLimitResult, InitLimitResultView);
                view.dispatcher.RemoveListener("PlaySE", OnPlaySE);
                view.dispatcher.RemoveListener("PlayVoice", OnPlayVoice);
            }
        }

        private void OnPlaySE(IEvent evt)
        {
            // The new event's data is the whole incoming IEvent, not its data field.
            dispatcher.Dispatch("PlaySE", evt);
        }

        private void OnPlayVoice(IEvent evt)
        {
            dispatcher.Dispatch("PlayVoice", evt);
        }

        private void InitLimitResultView(IEvent evt)
        {
            // A payload that is not a LimitResultModel makes this cast throw.
            view.InitLimitResult((LimitResultModel)evt.data);
        }


    }
}
