/*
 * Connects the compose-confirm view to the rest of the app. On register it initializes the view
 * and adds listeners, and on remove it takes off the same set. Update, sound-effect and voice
 * events from the view are forwarded on the mediator's own dispatcher. The service's confirm event
 * hands the compose model to the view, and shop and back-home events pick a voice and load the
 * matching scene.
 */
using System;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
	public class PartsComposeConfirmMediator : EventMediator
	{
		public PartsComposeConfirmMediator()
		{
		}

		[Inject]
		public PartsComposeConfirmView view{ get; set; }

		[Inject]
		public IGarageMainService service{ get; set; }

		public override void OnRegister()
		{
			view.init();
			UpdateListeners ( true );
		}

		public override void OnRemove()
		{
			UpdateListeners ( false );
		}

		private void UpdateListeners( bool value )
		{
			if( value )
			{
				service.dispatcher.AddListener ( GarageCmdMediaEvent.GarageComposeConfirmView, InitComposeConfirmView );
				view.dispatcher.AddListener ( GarageViewMediaEvent.GaragePartComposeUpdate, this.OnPartComposeUpdate );
				view.dispatcher.AddListener ( "LoadHomeShop", this.OnShopStart );
				view.dispatcher.AddListener ( HomeEvent.HomeBack, OnBackHome );
				view.dispatcher.AddListener ("PlaySE", OnPlaySE);
				view.dispatcher.AddListener ("PlayVoice", OnPlayVoice);
			}else
			{
				service.dispatcher.RemoveListener ( GarageCmdMediaEvent.GarageComposeConfirmView, InitComposeConfirmView );
				view.dispatcher.RemoveListener ( GarageViewMediaEvent.GaragePartComposeUpdate, this.OnPartComposeUpdate );
				view.dispatcher.RemoveListener ( "LoadHomeShop", this.OnShopStart );
				view.dispatcher.RemoveListener ( HomeEvent.HomeBack, OnBackHome );
				view.dispatcher.RemoveListener ("PlaySE", OnPlaySE);
				view.dispatcher.RemoveListener ("PlayVoice", OnPlayVoice);
			}
		}

		private void OnPartComposeUpdate( IEvent evt )
		{
			dispatcher.Dispatch ( GarageMediaCmdEvent.GaragePartComposeUpdate, evt );
		}

		private void OnPlaySE( IEvent evt )
		{
			dispatcher.Dispatch ( "PlaySE", evt );
		}

		private void OnPlayVoice( IEvent evt )
		{
			dispatcher.Dispatch ( "PlayVoice", evt );
		}

		/// <summary>
		/// The event data must be a GaragePartComposeModel, or the cast throws.
		/// </summary>
		void InitComposeConfirmView( IEvent evt )
		{
			view.InitComposeConfirmView ((GaragePartComposeModel)evt.data);
		}

		void OnShopStart()
		{
			// The integer form of Random.Range excludes its upper bound, so values run from 0 to
			// ShopVoiceCount - 1; a value that matches no case plays no voice, and the shop scene
			// loads in every case.
			switch (UnityEngine.Random.Range (0, (int)SelectPartComposeView.GetShopVoice.ShopVoiceCount))
			{
			case (int)SelectPartComposeView.GetShopVoice.MoreEffectiveParts:
				dispatcher.Dispatch ("PlayVoice", "020");
				break;

			case (int)SelectPartComposeView.GetShopVoice.MoreParts:
				dispatcher.Dispatch ("PlayVoice", "021");
				break;

			case (int)SelectPartComposeView.GetShopVoice.PowerfulParts:
				dispatcher.Dispatch ("PlayVoice", "022");
				break;

			default:
				break;
			}
			dispatcher.Dispatch ( HomeSceneEvent.LoadShopScene);
		}

		void OnBackHome (IEvent evt)
		{
			// メニューに戻るときにボタン表示フラグをオンにする
			HomeManageSingleton.Instance ().setHomeObjectShow( true );
			// The original event is passed on with the back-home scene event.
			dispatcher.Dispatch ( HomeSceneEvent.BackHomeScene, evt);
		}
	}
}
