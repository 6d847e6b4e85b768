/*
 * Links the garage selection error view to the garage main service. On registration it initializes
 * the view and subscribes to the machine-limit error event, which opens the dialog with that
 * event's data. Removal unsubscribes.
 */
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
	public class GarageSelectErrorMediator : EventMediator
	{
		[Inject]
		public GarageSelectErrorView view
		{
			set;
			get;
		}

		[Inject]
		public IGarageMainService service
		{
			set;
			get;
		}

		public GarageSelectErrorMediator() { }

		public override void OnRegister()
		{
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
				service.dispatcher.AddListener(GarageCmdMediaEvent.GarageMachineLimitError, new EventCallback(InitLimitErroView));
			}
			else {
				service.dispatcher.RemoveListener(GarageCmdMediaEvent.GarageMachineLimitError, new EventCallback(InitLimitErroView));
			}
		}

		private void InitLimitErroView(IEvent evt)
		{
			// The event data must be a GarageErroSelectModel, or this cast throws an
			// InvalidCastException.
			view.InitGarageLimitErroViewData((GarageErroSelectModel)evt.data);
		}
	}
}
