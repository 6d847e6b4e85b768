/*
 * Runs when the home scene dispatches its load-shop event. It hides the home objects, destroys any
 * gacha root object still present, and then dispatches a scene-load event naming the shop scene.
 */
using UnityEngine;

using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;

namespace BrateRel.vt.root
{
	/// <summary>
	/// ショプボタンのイベント
	/// </summary>
	public class ShopCommand : EventCommand
	{
		public ShopCommand ()
		{
		}

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView
		{
			get;
			set;
		}
		
		public override void Execute()
		{
			// Retain and Release bracket work that all runs synchronously, so the command is
			// released before Execute returns.
			this.Retain();
			
			HomeManageSingleton.Instance ().setHomeObjectShow (false);

			//　ガチャ画面が残っている場合は破棄する
			if (GameObject.Find ("GachaContextRoot") != null) {
				GameObject.DestroyImmediate(GameObject.Find ("GachaContextRoot"));
			}

			dispatcher.Dispatch(RootEvent.LoadLeveScene, "HomeShop");
			this.Release();
		}
	}
}
