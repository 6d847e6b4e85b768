/*
 * Sets up the movie scene's MVCS context by pairing MovieView with MovieMediator and binding
 * MovieStartCommand to the context start event. contextUnbind removes both bindings again, and
 * MovieRoot calls it when it is destroyed.
 */
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

namespace BrateRel.vt.root
{
    public class MovieContext : MVCSContext
    {
        public MovieContext(MonoBehaviour view)
            : base(view)
        {

        }

        public MovieContext(MonoBehaviour view, ContextStartupFlags flags)
            : base(view, flags)
        {

        }

        protected override void mapBindings()
        {
            //只需要转换至对应场景事件即可
            mediationBinder.Bind<MovieView>().To<MovieMediator>();

            //启动事件，设计为只缓存一次，采取只运行一次机制
            commandBinder.Bind(ContextEvent.START).To<MovieStartCommand>().Once();
        }

        public void contextUnbind()
        {
            // Unbind is given the binding object found by GetBinding, not the view type itself.
            mediationBinder.Unbind<MovieView>(mediationBinder.GetBinding<MovieView>());
            commandBinder.Unbind(ContextEvent.START);
        }
    }
}
