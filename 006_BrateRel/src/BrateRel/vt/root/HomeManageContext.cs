/*
 * Strange IoC context for the home scene that maps two home-scene events to the commands that open
 * the gacha and shop screens. mapBindings adds the mappings when the context starts, and
 * contextUnbind removes the same two, so both methods must change together when an event is added.
 */
using UnityEngine;

using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;



namespace BrateRel.vt.root
{
	/// <summary>
	/// ホーム画面シーン内　Event管理
	/// </summary>
	public class HomeManageContext : MVCSContext
	{		
		public HomeManageContext(MonoBehaviour view) : base(view)
		{
			
		}
		
		public HomeManageContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
		{
			
		}

		/// <summary>
		/// Called by MVCSContext during start-up; each dispatch of LoadShopScene then runs a
		/// ShopCommand.
		/// </summary>
		protected override void mapBindings()
		{
			commandBinder.Bind(HomeSceneEvent.LoadGachaScene).To<GachaCommand>();
			commandBinder.Bind(HomeSceneEvent.LoadShopScene).To<ShopCommand>();
		}
		
		// このcontextで使われたEventのunbind処理。GameObjectの生命の終り際にてcontextViewのOnDestroyから呼び出すようにしてください
		public void contextUnbind()
		{
			// ガチャ画面表示処理
			commandBinder.Unbind(HomeSceneEvent.LoadGachaScene);
			// ショップ画面表示処理
			commandBinder.Unbind(HomeSceneEvent.LoadShopScene);
		}
	}
}
