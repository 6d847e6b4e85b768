/*
 * Connects the funds-pact popup to the shared dispatcher. FundsPack_Active opens it, and the
 * view's shop-load, home-back, close, sound and voice events are forwarded as scene, canvas or
 * audio events. OnRemove removes, one for one, every listener added in OnRegister.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root {
	public class FundsPactMediator : EventMediator {
	
		[Inject]
		public FundsPactView view { get; set; }
		
		public override void OnRegister () {
			// Calling init before attaching listeners means the view's labels and panels exist by
			// the time any handler runs.
			view.init();
			dispatcher.AddListener("FundsPack_Active", OnFundsPackActive);
			view.dispatcher.AddListener("LoadHomeShop", OnShopSart);
			view.dispatcher.AddListener(HomeEvent.HomeBack, OnBackHome);
			view.dispatcher.AddListener("FundsPack_Close", OnShopOtherTabStart);
			view.dispatcher.AddListener ("PlaySE", OnPlaySE);
			view.dispatcher.AddListener ("PlayVoice", OnPlayVoice);
		}
		
		public override void OnRemove () {
			dispatcher.RemoveListener("FundsPack_Active", OnFundsPackActive);
			view.dispatcher.RemoveListener("LoadHomeShop", OnShopSart);
			view.dispatcher.RemoveListener(HomeEvent.HomeBack, OnBackHome);
			view.dispatcher.RemoveListener("FundsPack_Close", OnShopOtherTabStart);
			view.dispatcher.RemoveListener ("PlaySE", OnPlaySE);
			view.dispatcher.RemoveListener ("PlayVoice", OnPlayVoice);
		}
		public void OnShopSart ()
		{
			dispatcher.Dispatch(HomeSceneEvent.LoadShopScene);
		}
		
		public void OnBackHome ()
		{
			// The sound event goes out first, then home objects are shown, and only after that is
			// BackHomeScene dispatched with LoadShopScene as its payload.
			dispatcher.Dispatch ("PlaySE","SE047");
			Debug.Log ("----");
			HomeManageSingleton.Instance().setHomeObjectShow(true);
			dispatcher.Dispatch(HomeSceneEvent.BackHomeScene, HomeSceneEvent.LoadShopScene);
		}
		
		public void OnShopOtherTabStart (IEvent evt) {
			dispatcher.Dispatch("CanvasActiveControll", evt);
		}

		private void OnPlaySE(IEvent evt) {
			dispatcher.Dispatch ("PlaySE", evt);
		}
		
		private void OnPlayVoice(IEvent evt) {
			dispatcher.Dispatch ("PlayVoice", evt);
		}

		public void OnFundsPackActive(){
			view.NotifyFundsPackActive();
		}
	}
}
