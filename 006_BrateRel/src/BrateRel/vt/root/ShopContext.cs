/*
 * Sets up the shop's StrangeIoC context. ShopRoot creates a ShopContext in Awake. Its mapBindings
 * binds a singleton IShopService, pairs each shop view with its mediator, and maps the purchase
 * events to their commands, plus ShopStartCommand on START. When the root is destroyed,
 * ContextUnbind removes these bindings and unused asset bundle assets are unloaded.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.command.impl;
using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;
using strange.extensions.mediation.api;
using strange.extensions.pool.impl;
using LitJson;
using IAPLib.vt.root;

namespace BrateRel.vt.root
{
	/// <summary>
	/// ショップリソース設定
	/// </summary>
	public class ShopContext : MVCSContext
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="view">MononBehaviour</param>
		/// <returns>なし</returns>
		public ShopContext(MonoBehaviour view) : base(view)
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="view">MononBehaviour</param>
		/// <param name="flags">startFlags</param>
		/// <returns>なし</returns>
		public ShopContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
		{
		}

		/// <summary>
		/// mediator、command 設定
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		protected override void mapBindings()
		{			
			// Any existing IShopService binding is removed first, so the Bind below does not meet
			// an existing binding for the same key.
			this.injectionBinder.Unbind<IShopService>();
			// ToSingleton makes BuyResultCommand and every other injectee share one ShopService
			// instance.
			this.injectionBinder.Bind<IShopService>().To<ShopService>().ToSingleton();			
			this.mediationBinder.Bind<ShopView>().To<ShopMediator>();
			this.mediationBinder.Bind<FundsPactView>().To<FundsPactMediator>();
			this.mediationBinder.Bind<PurchaseConfirmView>().To<PurchaseConfirmMediator>();
			// A view added to the scene gets its mediator created and injected;
			// AgeVerificationMediator then calls the view's init in OnRegister.
			this.mediationBinder.Bind<AgeVerificationView>().To<AgeVerificationMediator>();
			this.mediationBinder.Bind<GemLackView>().To<GemLackMediator>();
			this.mediationBinder.Bind<BuyResultView>().To<BuyResultMediator>();
			this.mediationBinder.Bind<ErrorView>().To<ErrorMediator>();			
			// AgeVerificationMediator dispatches ShowMediaCmdEvent.PurchaseConfirm to run
			// PurchaseConfirmCommand.
			this.commandBinder.Bind(ShowMediaCmdEvent.PurchaseConfirm).To<PurchaseConfirmCommand>();
			this.commandBinder.Bind(ShowMediaCmdEvent.BuyResultView).To<BuyResultCommand>();
			// Once removes this binding after ShopStartCommand has run, so the startup command
			// fires a single time.
			this.commandBinder.Bind(ContextEvent.START).To<ShopStartCommand>().Once();
		}
		
		/// <summary>
		/// mediator、command 解除
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		public void ContextUnbind()
		{
			// Mirrors mapBindings so that a destroyed shop does not leave bindings behind;
			// ShopRoot.OnDestroy calls it.
			this.injectionBinder.Unbind<IShopService>(this.injectionBinder.GetBinding<IShopService>());
			this.mediationBinder.Unbind<ShopView>(this.mediationBinder.GetBinding<ShopView>());
			this.mediationBinder.Unbind<FundsPactView>(this.mediationBinder.GetBinding<FundsPactView>());
			this.mediationBinder.Unbind<FundsPactMediator>(this.mediationBinder.GetBinding<FundsPactMediator>());
			this.mediationBinder.Unbind<PurchaseConfirmView>(this.mediationBinder.GetBinding<PurchaseConfirmView>());
			this.mediationBinder.Unbind<AgeVerificationView>(this.mediationBinder.GetBinding<AgeVerificationView>());
			this.mediationBinder.Unbind<GemLackView>(this.mediationBinder.GetBinding<GemLackView>());
			this.mediationBinder.Unbind<BuyResultView>(this.mediationBinder.GetBinding<BuyResultView>());
			this.mediationBinder.Unbind<ErrorView>(this.mediationBinder.GetBinding<ErrorView>());		
			this.commandBinder.Unbind(ContextEvent.START);
			this.commandBinder.Unbind(ShowMediaCmdEvent.PurchaseConfirm);
			this.commandBinder.Unbind(ShowMediaCmdEvent.BuyResultView);
		}
	}
	
	/// <summary>
	/// ショップルート
	/// </summary>
	public class ShopRoot : ContextView
	{
		/// <summary>
		/// ショップリソース情報
		/// </summary>
		/// <value>ShopContext</value>
		private ShopContext shopContext;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		public ShopRoot(){}
		
		/// <summary>
		/// ショップリソース設定とMVCS構成
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		private void Awake()
		{
			// The context is stored both in the inherited context field and in shopContext, which
			// OnDestroy needs in order to reach ContextUnbind.
			context = shopContext = new ShopContext(this);
		}

		/// <summary>
		/// ショップリソース解除
		/// </summary>
		/// <param name="">なし</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// なし
		/// </remarks>
		protected override void OnDestroy()
		{
			// Null when Awake never set it, in which case there are no bindings to remove.
			if (shopContext != null)
			{	
				shopContext.ContextUnbind();
				//unload resources of asset bundle.
				AssetBundleManager.SetUnloadUnusedAssets();
			}
			// base.OnDestroy runs last, after the bindings are gone.
			base.OnDestroy();
		}
	}	
}
