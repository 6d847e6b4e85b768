/*
 * Connects GachaView to the rest of the game. On register it initializes the view, listens on the
 * context dispatcher for GachaInit, and listens on the view's dispatcher for navigation and sound
 * events. OnRemove removes the same listeners and then uninitializes the view. Navigation handlers
 * turn view buttons into scene events, and sound events are forwarded to the context dispatcher.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
	public class GachaMediator:EventMediator
	{
		public GachaMediator ()
		{
		}
		
		 [Inject]
        public GachaView view
        {
            get;
            set;
        }

		public override void OnRegister ()
		{
			view.init ();
			dispatcher.AddListener (GachaEvent.GachaInit, OnGachaInit);
			view.dispatcher.AddListener ("LoadHomeGarage", OnGarageStart);
			view.dispatcher.AddListener (HomeEvent.HomeBack, OnBackHome);
			view.dispatcher.AddListener ("LoadHomeShop", OnShopStart);
			view.dispatcher.AddListener ("PlaySE", OnPlaySE);
			view.dispatcher.AddListener ("PlayVoice", OnPlayVoice);
		}

		/// <summary>
		/// Removes exactly the listeners added in OnRegister, then tears down the view last.
		/// </summary>
		public override void OnRemove ()
		{
			dispatcher.RemoveListener (GachaEvent.GachaInit, OnGachaInit);
			view.dispatcher.RemoveListener ("LoadHomeGarage", OnGarageStart);
			view.dispatcher.RemoveListener (HomeEvent.HomeBack, OnBackHome);
			view.dispatcher.RemoveListener ("LoadHomeShop", OnShopStart);
			view.dispatcher.RemoveListener ("PlaySE", OnPlaySE);
			view.dispatcher.RemoveListener ("PlayVoice", OnPlayVoice);

			view.uninit ();
		}

		public void OnGachaInit(IEvent evt){
			// The event data must be a GachaModel or this cast throws. GachaStartCommand sends the
			// home model's instance.
			GachaModel model=(GachaModel)evt.data;
			view.SetGachaViewInitData (model);
		}

		public void OnShopStart ()
		{
            dispatcher.Dispatch("PlaySE", "SE047");
			dispatcher.Dispatch (HomeSceneEvent.LoadShopScene);
		}

		/// <summary>
		/// Dispatches the garage view first, then destroys the gacha context root by name if it is
		/// still in the scene.
		/// </summary>
		public void OnGarageStart(){
            dispatcher.Dispatch("PlayVoice", "011");
			dispatcher.Dispatch (GarageMediaCmdEvent.GarageView);
			if (GameObject.Find ("GachaContextRoot") != null)
				GameObject.DestroyImmediate (GameObject.Find ("GachaContextRoot"));
		}

		public void OnBackHome(){
            HomeManageSingleton.Instance().setHomeObjectShow(true);
			// Makes home objects visible again and passes LoadGachaScene as the event data of
			// BackHomeScene.
			dispatcher.Dispatch (HomeSceneEvent.BackHomeScene, HomeSceneEvent.LoadGachaScene);
		}

		private void OnPlaySE (IEvent evt)
		{
			// Re-dispatches with the whole incoming IEvent as the data, not just its payload.
			// OnPlayVoice does the same.
			dispatcher.Dispatch ("PlaySE", evt);
		}

		private void OnPlayVoice (IEvent evt)
		{
			dispatcher.Dispatch ("PlayVoice", evt);
		}
	}
}
