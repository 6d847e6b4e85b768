/*
 * Holds two commands that change scene by dispatching RootEvent.LoadLeveScene with a scene name.
 * TitleLoadCommand first sets up the root singleton. After dispatching, it empties the asset
 * bundle caches in AssetBundleManager so they are filled again once play returns to Title.
 */
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using Telravel.Http;

namespace BrateRel.vt.root
{
	public class TitleLoadCommand : EventCommand
	{

		/**
		 * View
		 */
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		[Inject] public IBundleService server { get; set; }
		
		public override void Execute ()
		{
			Retain ();
			// Runs before the dispatch, so this setup is already in place when the Title load
			// event is sent.
			RootManageSingleton.Instance().initRootSingleton(); //SingletonセットアップTitle始まりで

			dispatcher.Dispatch (RootEvent.LoadLeveScene, "Title");
			
			//最初通過後、Titleに戻ってきたらAssetBundleはなおす
			AssetBundleManager.UserDictAssetMapBundles.Clear();
			// These clears run after the Title dispatch has been sent and empty each cache
			// dictionary in AssetBundleManager.
			AssetBundleManager.UserDictAssetMapSprites.Clear();
			AssetBundleManager.UserDictAssetEventSprites.Clear();
			AssetBundleManager.AllDictCarAssetBundles.Clear();
			AssetBundleManager.AllDictCharaAssetBundles.Clear();
			AssetBundleManager.PlayCarAssetBundles.Clear();
			AssetBundleManager.PlayPartAssetBundles.Clear();
			AssetBundleManager.CarSpriteAssetBundles.Clear();
			AssetBundleManager.CarSpriteAssetBundles.Clear();

			Release ();
		}
	}
	
	
	public class TutorialCommand : EventBaseCommand
	{
		
		/**
		 * View
		 */
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }
		
		public override void Execute ()
		{

			Retain ();

			// Sends only the scene name; any further work belongs to whatever listens for
			// LoadLeveScene.
			dispatcher.Dispatch (RootEvent.LoadLeveScene, "Tutorial");

			
			Release ();
		}
	}		
}
