/*
 * Wires the error popup to the shared dispatcher: Error_Active opens it, and the view's shop-load,
 * home-back and Error_Close events are turned into scene or canvas events.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root {
	public class ErrorMediator : EventMediator {
	
		[Inject]
		public ErrorView view { get; set; }

		public override void OnRegister () {
			view.init();
			dispatcher.AddListener("Error_Active", OnErrorActive);
			view.dispatcher.AddListener("LoadHomeShop", OnShopSart);
			view.dispatcher.AddListener(HomeEvent.HomeBack, OnBackHome);
			view.dispatcher.AddListener("Error_Close", OnShopOtherTabStart);
		}

		public override void OnRemove () {
			dispatcher.RemoveListener("Error_Active", OnErrorActive);
			view.dispatcher.RemoveListener("LoadHomeShop", OnShopSart);
			view.dispatcher.RemoveListener(HomeEvent.HomeBack, OnBackHome);
			view.dispatcher.RemoveListener("Error_Close", OnShopOtherTabStart);
		}
		public void OnShopSart ()
		{
			dispatcher.Dispatch(HomeSceneEvent.LoadShopScene);
		}
		
		public void OnBackHome ()
		{
			// Home objects are made visible before the BackHomeScene event goes out, with
			// LoadShopScene passed as its payload.
			HomeManageSingleton.Instance().setHomeObjectShow(true);
			dispatcher.Dispatch(HomeSceneEvent.BackHomeScene, HomeSceneEvent.LoadShopScene);
		}

		public void OnShopOtherTabStart (IEvent evt) {
			// The incoming event, including the data the view attached, is passed on whole under
			// CanvasActiveControll.
			dispatcher.Dispatch("CanvasActiveControll", evt);
		}

		public void OnErrorActive(){
			view.NotifyErrorActive();
		}
	}
}
