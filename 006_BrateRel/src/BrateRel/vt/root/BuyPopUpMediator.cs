/*
 * Connects the buy pop-up view to the context's event bus. It initialises the view on
 * registration, relays the view's purchase, sound-effect and voice events to the context
 * dispatcher, and undoes both steps on removal.
 */
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
	public class BuyPopUpMediator : EventMediator
	{
		[Inject]
		public BuyPopUpView
			view
		{
			get;
			set;
		}

		public BuyPopUpMediator ()
		{

		}

		public override void OnRegister ()
		{	
			view.init ();
			// A GetGacha event from the view becomes the HomeMediaCmdEvent.GetGacha command. The
			// sound events pass the whole received event on as data.
			view.dispatcher.AddListener (HomeViewMediaEvent.GetGacha, OnbuyGacha);
			view.dispatcher.AddListener ("PlaySE", OnPlaySE);
			view.dispatcher.AddListener ("PlayVoice", OnPlayVoice);
		}

		public override void OnRemove ()
		{
			view.dispatcher.RemoveListener (HomeViewMediaEvent.GetGacha, OnbuyGacha);
			view.dispatcher.RemoveListener ("PlaySE", OnPlaySE);
			view.dispatcher.RemoveListener ("PlayVoice", OnPlayVoice);
			view.uninit ();
		}

		public void OnbuyGacha ()
		{
			dispatcher.Dispatch (HomeMediaCmdEvent.GetGacha);
		}

		private void OnPlaySE (IEvent evt)
		{
			dispatcher.Dispatch ("PlaySE", evt);
		}

		private void OnPlayVoice (IEvent evt)
		{
			dispatcher.Dispatch ("PlayVoice", evt);
		}
	}
}
