/*
 * Sets up a StrangeIoC context for the car scene. It binds a singleton ICarService, mediators for
 * the two car views, and a start command on ContextEvent.START. unbind removes each of those four
 * bindings, fetching each binding before removing it, and CarRoot calls it from OnDestroy.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.framework.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using strange.extensions.mediation.api;

namespace BrateRel.vt.root
{
	public class CarContext : MVCSContext 
	{
		public CarContext (MonoBehaviour view) : base(view)
		{
		}

		public CarContext (MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
		{
		}

		protected override void mapBindings ()
		{
			injectionBinder.Bind<ICarService>().To<CarService>().ToSingleton();
			mediationBinder.Bind<CarContextView>().To<CarContextMediator>();
			mediationBinder.Bind<CarItemView>().To<CarItemMediator>();
			// With Once the command's binding is dropped after its first START, so the car model
			// is built only once per context.
			commandBinder.Bind(ContextEvent.START).To<CarStartCommand>().Once();
		}

		public void unbind()
		{
			injectionBinder.Unbind<ICarService>(injectionBinder.GetBinding<ICarService>());
			mediationBinder.Unbind<CarContextView>(mediationBinder.GetBinding<CarContextView>());
			mediationBinder.Unbind<CarItemView>(mediationBinder.GetBinding<CarItemView>());
			commandBinder.Unbind<CarStartCommand>(commandBinder.GetBinding(ContextEvent.START));
		}
	}
}
