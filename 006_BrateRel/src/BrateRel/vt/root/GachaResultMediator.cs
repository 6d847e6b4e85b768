/*
 * Connects GachaResultView to the gacha service and to the rest of the app. Draw results raised by
 * the service are passed to the view, and the view's sound and BGM events are raised again on this
 * mediator's dispatcher under the same names.
 */
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
	public class GachaResultMediator : strange.extensions.mediation.impl.EventMediator
	{
		public GachaResultMediator () : base ()
		{
		}
		
		[Inject]
		public GachaResultView view { get; set; }

		[Inject]
		public IGachaService gachaService{get;set;}
		
		public override void OnRegister() {
			
			// The view is initialized before any listener is added, so it is ready when the first
			// result event arrives.
			view.init();

			gachaService.dispatcher.AddListener(HomeServiceMediaEvent.GachaResult, GachaResult);

			view.dispatcher.AddListener("PlaySE", OnPlaySE);
			view.dispatcher.AddListener("PlayVoice", OnPlayVoice);
			view.dispatcher.AddListener("FadeIn", OnBGMFadeIn);
			view.dispatcher.AddListener("FadeOut", OnBGMFadeOut);
		}
		
		public override void OnRemove(){

			gachaService.dispatcher.RemoveListener(HomeServiceMediaEvent.GachaResult, GachaResult);

			view.dispatcher.RemoveListener("PlaySE", OnPlaySE);
			view.dispatcher.RemoveListener("PlayVoice", OnPlayVoice);
			view.dispatcher.RemoveListener("FadeIn", OnBGMFadeIn);
			view.dispatcher.RemoveListener("FadeOut", OnBGMFadeOut);

			// Runs only after all listeners are removed, so no event reaches a view that is being
			// torn down.
			view.uninit();
		}

		private void GachaResult(IEvent evt){
			// A direct cast, so event data of any other type throws InvalidCastException instead
			// of reaching the view.
			GachaResultModel gacResult = (GachaResultModel)evt.data;
			view.initGarageResult(gacResult);
		}

		private void OnPlaySE(IEvent evt){
			// The whole IEvent is sent as the payload, not evt.data, and the three relays below do
			// the same.
			dispatcher.Dispatch("PlaySE", evt);
		}

		private void OnPlayVoice(IEvent evt)
		{
			dispatcher.Dispatch("PlayVoice",evt);
		}

		private void OnBGMFadeIn(IEvent evt){
			dispatcher.Dispatch("FadeIn",evt);
		}
		
		private void OnBGMFadeOut(IEvent evt){
			dispatcher.Dispatch("FadeOut",evt);
		}
		
	}
}
