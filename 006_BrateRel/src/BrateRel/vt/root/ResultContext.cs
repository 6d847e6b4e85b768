/*
 * Wires the result screen's StrangeIoC context: a singleton result service, the view-to-mediator
 * pairing, and the update and startup commands. unbind removes those same bindings when the root
 * is destroyed.
 */
using strange.extensions.command.api;




using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;

using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
    public class ResultContext : MVCSContext
    {
        public ResultContext(MonoBehaviour view) : base(view) { }
        public ResultContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags) { }

		protected override void mapBindings ()
		{
			base.mapBindings ();

			// Dropping any existing service binding first lets the singleton be bound fresh each
			// time this context maps.
			injectionBinder.Unbind<IResultService>();
			injectionBinder.Bind<IResultService>().To<ResultService>().ToSingleton();

            mediationBinder.Bind<ResultView>().To<ResultMediator>();

			commandBinder.Bind (ResultEvent.ResultUpdata).To<ResultUpdataCommand>();
			// Once means the startup command runs on the first START only, after which its binding
			// is removed.
			commandBinder.Bind(ContextEvent.START).To<ResultStartCommand>().Once();

		}
        public void unbind()
        {
            injectionBinder.Unbind<IResultService>(
                injectionBinder.GetBinding<IResultService>());

            mediationBinder.Unbind<ResultView>(
                mediationBinder.GetBinding<ResultView>());
            commandBinder.Unbind(ContextEvent.START);
            commandBinder.Unbind(ResultEvent.ResultUpdata);
        }
    }
    
    
}
