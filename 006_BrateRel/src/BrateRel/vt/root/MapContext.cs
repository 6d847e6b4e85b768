/*
 * StrangeIoC context for the map scene. It binds each map view to its mediator and runs
 * MapStartCommand and BackgroundStartCommand on START. unbind removes those same view and START
 * bindings so MapRoot can tear them down when it is destroyed.
 */
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.api;
namespace BrateRel.vt.root
{
	/// <summary>
    /// マップコンテキスト
    /// </summary>
    public class MapContext : MVCSContext
	{
		public MapContext(MonoBehaviour view) : base(view)
		{}
		public MapContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
		{}

        /// <summary>
        /// バインド設定
        /// </summary>
		protected override void mapBindings ()
		{
			mediationBinder.Bind<MapView>().To<MapMediator>();
            mediationBinder.Bind<BackGroundView>().To<BackGroundMediator>();
            mediationBinder.Bind<CameraFollow2D>().To<CameraFollowMediator>();
            // Once() limits this START binding to a single firing, so reopening the context
            // without rebinding will not rerun the commands.
            commandBinder.Bind(ContextEvent.START).To<MapStartCommand>().To<BackgroundStartCommand>().Once();
		}

        /// <summary>
        /// バインド解除
        /// </summary>
        public void unbind()
        {
            mediationBinder.Unbind<MapView>(mediationBinder.GetBinding<MapView>());
            mediationBinder.Unbind<BackGroundView>(mediationBinder.GetBinding<BackGroundView>());
            mediationBinder.Unbind<CameraFollow2D>(mediationBinder.GetBinding<CameraFollow2D>());
			commandBinder.Unbind(ContextEvent.START);
        }
	}
}
