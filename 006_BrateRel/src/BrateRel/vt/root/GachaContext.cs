/*
 * Sets up the gacha screen's StrangeIoC context: mapBindings registers two service interfaces as
 * singletons, pairs three views with their mediators and maps two events to commands. unbind
 * removes those same bindings, and the owning root calls it from OnDestroy before the base
 * teardown.
 */
using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

namespace BrateRel.vt.root
{
	public class GachaContext : MVCSContext
	{
		public GachaContext(MonoBehaviour view)
			: base(view)
		{
		}

		public GachaContext(MonoBehaviour view, ContextStartupFlags flags)
			: base(view, flags)
		{
		}

		protected override void mapBindings()
		{
			injectionBinder.Bind<IGachaService>();
			injectionBinder.Bind<IBundleService>();
			injectionBinder.Bind<IGachaService>().To<GachaService>().ToSingleton();
			injectionBinder.Bind<IBundleService>().To<BundleMainService>().ToSingleton();
			mediationBinder.Bind<GachaView>().To<GachaMediator>();
			mediationBinder.Bind<BuyPopUpView>().To<BuyPopUpMediator>();
			mediationBinder.Bind<GachaResultView>().To<GachaResultMediator>();
			commandBinder.Bind(HomeMediaCmdEvent.GetGacha).To<BuyGachaCommand>();
			// Once makes GachaStartCommand run on the first START dispatch only, after which this
			// binding is dropped.
			commandBinder.Bind(ContextEvent.START).To<GachaStartCommand>().Once();
		}

		public void unbind()
		{
			injectionBinder.Unbind<IGachaService>(injectionBinder.GetBinding<GachaService>());
			injectionBinder.Unbind<IBundleService>(injectionBinder.GetBinding<BundleMainService>());
			mediationBinder.Unbind<GachaView>(mediationBinder.GetBinding<GachaView>());
			mediationBinder.Unbind<BuyPopUpView>(mediationBinder.GetBinding<BuyPopUpView>());
			mediationBinder.Unbind<GachaResultView>(mediationBinder.GetBinding<GachaResultView>());
			commandBinder.Unbind(ContextEvent.START);
			commandBinder.Unbind(HomeMediaCmdEvent.GetGacha);
		}
	}
}
