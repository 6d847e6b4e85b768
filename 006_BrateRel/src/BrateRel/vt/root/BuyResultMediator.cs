/*
 * Connects the purchase-result popup to the shared context dispatcher. The BuyResultView event
 * opens and fills the popup, and the view's sound, voice and shop-load requests are passed on.
 * OnRemove detaches exactly the listeners OnRegister added.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root {
	public class BuyResultMediator : EventMediator {
	
		[Inject]
		public BuyResultView view { get; set; }

		public override void OnRegister () {
			// init runs before any listener is attached, so OnBuyResultInit always finds the
			// view's text and icon references already set.
			view.init();
			dispatcher.AddListener(ShowCmdMediaEvent.BuyResultView, OnBuyResultInit);
			view.dispatcher.AddListener("LoadHomeShop", OnShopSart);
			view.dispatcher.AddListener ("PlaySE", OnPlaySE);
			view.dispatcher.AddListener ("PlayVoice", OnPlayVoice);
		}

		public override void OnRemove () {
			dispatcher.RemoveListener(ShowCmdMediaEvent.BuyResultView, OnBuyResultInit);
			view.dispatcher.RemoveListener("LoadHomeShop", OnShopSart);
			view.dispatcher.RemoveListener ("PlaySE", OnPlaySE);
			view.dispatcher.RemoveListener ("PlayVoice", OnPlayVoice);
		}
		public void OnShopSart ()
		{
			dispatcher.Dispatch(HomeSceneEvent.LoadShopScene);
		}

		private void OnPlaySE(IEvent evt) {
			dispatcher.Dispatch ("PlaySE", evt);
		}

		private void OnPlayVoice(IEvent evt) {
			dispatcher.Dispatch ("PlayVoice", evt);
		}

		public void OnBuyResultInit (){
			dispatcher.Dispatch ("PlaySE","SE034");
			view.InitBuyResultViewData ();
		}
	}
}
