/*
 * Connects the home map area view to scene loading and audio. OnRegister initializes the view and
 * then subscribes; OnRemove unsubscribes and then uninitializes. Both go through UpdateListeners
 * with a flag, so the add and remove lists stay paired. The gacha, play and shop events dispatch a
 * scene-load event plus one of three voice ids chosen at random. SE and voice requests from the
 * view are forwarded unchanged, and the service's map data event fills the view.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;


namespace BrateRel.vt.root {

	public class HomeMapAreaMediator : EventMediator {

		[Inject]
		public HomeMapAreaView view { get; set; }

		[Inject]
		public IHomeService service { get; set; }

		public override void OnRegister ()
		{
			view.init ();
			UpdateListeners (true);
		}

		public override void OnRemove ()
		{
			UpdateListeners (false);
			view.unInit ();
		}

		private void UpdateListeners(bool value){
			if (value) {
				// Any listener added in this branch must also appear in the else branch, or it
				// would stay attached after the mediator is removed.
				service.dispatcher.AddListener(HomeInitEvent.HomeMapAreaData, InitMapAreaViewData);
				view.dispatcher.AddListener("LoadHomeGacha", OnGachaStart);
				view.dispatcher.AddListener(HomeEvent.PlayStart, OnPlayStart);
				view.dispatcher.AddListener("LoadHomeShop", OnShopStart);
				view.dispatcher.AddListener("PlaySE", OnPlaySE);
				view.dispatcher.AddListener("PlayVoice", OnPlayVoice);
			} else {
				service.dispatcher.RemoveListener(HomeInitEvent.HomeMapAreaData, InitMapAreaViewData);
				view.dispatcher.RemoveListener(HomeEvent.PlayStart, OnPlayStart);
				view.dispatcher.RemoveListener("LoadHomeShop", OnShopStart);
				view.dispatcher.RemoveListener("LoadHomeGacha", OnGachaStart);
				view.dispatcher.RemoveListener("PlaySE", OnPlaySE);
				view.dispatcher.RemoveListener("PlayVoice", OnPlayVoice);
			}
		}

		private void OnGachaStart(IEvent evt){
			// The scene load is dispatched before the voice here and in OnPlayStart, while
			// OnShopStart dispatches the voice first.
			dispatcher.Dispatch (HomeSceneEvent.LoadGachaScene, evt);
			// Unity's integer Random.Range excludes the upper bound, so it returns 0, 1 or 2 and
			// the default case is never reached.
			switch(Random.Range(0, 3))
			{
				case 0:
					dispatcher.Dispatch("PlayVoice", "023");
					break;
				case 1:
					dispatcher.Dispatch("PlayVoice", "024");
					break;
				case 2:
					dispatcher.Dispatch("PlayVoice", "025");
					break;
				default:
					break;
			}
		}

		private void OnPlayStart(){
			dispatcher.Dispatch (SceneLoadEvent.LoadPlayScene);
			switch(Random.Range(0, 3))
			{
				case 0:
					dispatcher.Dispatch("PlayVoice", "033");
					break;
				case 1:
					dispatcher.Dispatch("PlayVoice", "034");
					break;
				case 2:
					dispatcher.Dispatch("PlayVoice", "035");
					break;
				default:
					break;
			}
		}

		private void OnShopStart(){
			switch(Random.Range(0, 3))
			{
				case 0:
					dispatcher.Dispatch("PlayVoice", "020");
					break;
				case 1:
					dispatcher.Dispatch("PlayVoice", "021");
					break;
				case 2:
					dispatcher.Dispatch("PlayVoice", "022");
					break;
				default:
					break;
			}
			dispatcher.Dispatch (HomeSceneEvent.LoadShopScene);
		}

		private void OnPlaySE(IEvent evt)
		{
			dispatcher.Dispatch("PlaySE", evt);
		}
		private void OnPlayVoice(IEvent evt)
		{
			dispatcher.Dispatch("PlayVoice", evt);
		}

		#region Map Area Init Function
		/// <summary>
		/// Inits the map area view data.
		/// 機能クリック用のビューの初期化
		/// </summary>
		/// <param name="evt">Event.</param>
		public void InitMapAreaViewData(IEvent evt){
			HomeModel data = (HomeModel)evt.data;
			// Only three parts of HomeModel reach the view; the hard cast throws if the payload is
			// not a HomeModel.
			view.InitMapAreaViewData(data.profileInfo, data.tradeInitItemList, data.playMapModelInfo);
		}
		#endregion
	}
}
