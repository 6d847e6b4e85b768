/*
 * Connects the not-enough-gems popup to the shared dispatcher. GemLack_Active opens it, and the
 * view's PurchaseConfirm_Close becomes CanvasActiveControll, while sound and voice requests are
 * re-dispatched under the same names. OnRemove mirrors every listener from OnRegister.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root {
	public class GemLackMediator : EventMediator {
	
		[Inject]
		public GemLackView view { get; set; }

		public override void OnRegister () {
			view.init();
			dispatcher.AddListener("GemLack_Active", OnGemLackActive);
			view.dispatcher.AddListener("LoadHomeShop", OnShopSart);
			view.dispatcher.AddListener(HomeEvent.HomeBack, OnBackHome);
			view.dispatcher.AddListener("PurchaseConfirm_Close", OnShopOtherTabStart);
			view.dispatcher.AddListener ("PlaySE", OnPlaySE);
			view.dispatcher.AddListener ("PlayVoice", OnPlayVoice);
		}

		public override void OnRemove () {
			dispatcher.RemoveListener("GemLack_Active", OnGemLackActive);
			view.dispatcher.RemoveListener("LoadHomeShop", OnShopSart);
			view.dispatcher.RemoveListener(HomeEvent.HomeBack, OnBackHome);
			view.dispatcher.RemoveListener("PurchaseConfirm_Close", OnShopOtherTabStart);
			view.dispatcher.RemoveListener ("PlaySE", OnPlaySE);
			view.dispatcher.RemoveListener ("PlayVoice", OnPlayVoice);
		}
		public void OnShopSart ()
		{
			dispatcher.Dispatch(HomeSceneEvent.LoadShopScene);
		}
		
		public void OnBackHome ()
		{
			// Plays the sound first, then shows the home objects, then dispatches BackHomeScene
			// with LoadShopScene as its payload.
			dispatcher.Dispatch ("PlaySE","SE047");
			Debug.Log ("----");
			HomeManageSingleton.Instance().setHomeObjectShow(true);
			dispatcher.Dispatch(HomeSceneEvent.BackHomeScene, HomeSceneEvent.LoadShopScene);
		}

		public void OnShopOtherTabStart (IEvent evt) {
			dispatcher.Dispatch("CanvasActiveControll", evt);
		}

		/// <summary>
		/// The view's event object is re-dispatched as the payload, under the same name, on the
		/// shared dispatcher.
		/// </summary>
		private void OnPlaySE(IEvent evt) {
			dispatcher.Dispatch ("PlaySE", evt);
		}
		
		private void OnPlayVoice(IEvent evt) {
			dispatcher.Dispatch ("PlayVoice", evt);
		}
		
		public void OnGemLackActive(){
			// Only activates the canvas; the labels were already set once in init.
			view.InitGemLackView();
		}
	}
}
