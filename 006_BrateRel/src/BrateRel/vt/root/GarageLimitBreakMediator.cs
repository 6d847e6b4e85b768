/*
 * Listens on the limit-break view's dispatcher for selection and confirmation, and re-sends each
 * as the matching GarageMediaCmdEvent on the context dispatcher, with the IEvent itself as
 * payload. view.init runs before listeners are added, and OnRemove detaches the same two handlers.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
namespace BrateRel.vt.root
{
	public class GarageLimitBreakMediator : EventMediator
	{
		[Inject]
		public GarageLimitBreakView view { get; set; }


		public override void OnRegister()
		{
			view.init ();
			UpdateListeners(true);
		}
		public override void OnRemove()
		{
			UpdateListeners(false);
		}
		/// <summary>
		/// The add and remove branches must stay in step, naming the same keys and handlers.
		/// </summary>
		private void UpdateListeners(bool value)
		{
			if(value)
			{
				view.dispatcher.AddListener(GarageViewMediaEvent.GarageMachineLimitSelect,OnGarageSelectLimitButton);
				view.dispatcher.AddListener(GarageViewMediaEvent.GarageMachineLimitConfirm,OnGarageLimitConfirmButton);

				
			}
			else
			{
				view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageMachineLimitSelect,OnGarageSelectLimitButton);
				view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageMachineLimitConfirm,OnGarageLimitConfirmButton);

			}
		}


		/// <summary>
		/// Raises the garage select limit button event.
		/// </summary>
		/// <param name="evt">Evt.</param>
		private void OnGarageSelectLimitButton(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
		{
			dispatcher.Dispatch(GarageMediaCmdEvent.GarageMachineLimitSelect,evt);
		}
		private void OnGarageLimitConfirmButton(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
		{
			dispatcher.Dispatch(GarageMediaCmdEvent.GarageMachineLimitConfirm,evt);
		}
	}
}
