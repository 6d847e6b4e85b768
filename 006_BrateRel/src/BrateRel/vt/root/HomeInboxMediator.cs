/*
 * Relays inbox traffic between a view and a service using StrangeIoC events. Service events carry
 * inbox data or update results; their payloads are cast and handed to the view. View events for
 * paging, updating, sound effects and voice are re-dispatched on the mediator's own dispatcher.
 * OnRegister initializes the view before subscribing. OnRemove removes every listener it added
 * before calling view.unInit, so no handler reaches the view after it is uninitialized.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;


namespace BrateRel.vt.root {
	public class HomeInboxMediator : EventMediator {

		[Inject]
		public HomeInboxView view { get; set; }

		[Inject]
		public IHomeInboxService service { get; set; }

		public override void OnRegister ()
		{
			view.init ();
			service.dispatcher.AddListener (HomeInboxEvent.PresentUpdate, OnPresentUpdate);
			service.dispatcher.AddListener (HomeInboxEvent.GetPresentInbox, OnInitPresentInboxViewData);
			view.dispatcher.AddListener (HomeInboxEvent.PresentPagingViewSend, OnPresentPageChanged);
			view.dispatcher.AddListener (HomeInboxEvent.PresentUpdateViewSend, OnPresentUpdateExcute);
			view.dispatcher.AddListener("PlaySE", OnPlaySE);
			view.dispatcher.AddListener("PlayVoice", OnPlayVoice);
		}

		public override void OnRemove ()
		{
			service.dispatcher.RemoveListener (HomeInboxEvent.PresentUpdate, OnPresentUpdate);
			service.dispatcher.RemoveListener (HomeInboxEvent.GetPresentInbox, OnInitPresentInboxViewData);
			view.dispatcher.RemoveListener (HomeInboxEvent.PresentPagingViewSend, OnPresentPageChanged);
			view.dispatcher.RemoveListener (HomeInboxEvent.PresentUpdateViewSend, OnPresentUpdateExcute);
			view.dispatcher.RemoveListener("PlaySE", OnPlaySE);
			view.dispatcher.RemoveListener("PlayVoice", OnPlayVoice);
			view.unInit ();
		}

		public void OnInitPresentInboxViewData(IEvent evt){
			// A hard cast, so a payload that is not InboxPresentInfo throws InvalidCastException
			// instead of passing null to the view.
			InboxPresentInfo info = (InboxPresentInfo)evt.data;
			view.InitPresentInboxViewData (info);
		}

		public void OnPresentUpdate(IEvent evt){
			// As above, the payload must be a PresentUpdateModel or the cast throws.
			PresentUpdateModel info = (PresentUpdateModel)evt.data;
			view.PresentUpdateViewData (info);
		}

		public void OnPresentPageChanged(IEvent evt){
			// Passes the whole IEvent as the payload rather than evt.data, so receivers must
			// unwrap it one level further.
			dispatcher.Dispatch(HomeInboxEvent.PresentPagingMediaSend, evt);
		}

		public void OnPresentUpdateExcute(){
			dispatcher.Dispatch(HomeInboxEvent.PresentUpdateMediaSend);
		}

		private void OnPlaySE(IEvent evt)
		{
			// Forwards the view's event object as the payload, the same as the paging relay.
			dispatcher.Dispatch("PlaySE", evt);
		}
		private void OnPlayVoice(IEvent evt)
		{
			dispatcher.Dispatch("PlayVoice", evt);
		}
	}
}
