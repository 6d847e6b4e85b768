/*
 * Second START command: it adds a GameLoop to the context view and binds that instance as
 * IGameTimer. Every later injection of IGameTimer, as in the pause, replay and loop commands, then
 * receives this one component.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace BrateRel.vt.root
{	
	/// <summary>
	/// スタートコマンド
	/// </summary>
	public class StartAppCommand:Command
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView {get; set;}

		[Inject(ContextKeys.CONTEXT)]
		public IContext context {get; set;}

		public StartAppCommand()
		{
		}

		public override void Execute ()
		{
			Retain ();
			if(this.context != Context.firstContext)
			{
			}
			contextView.AddComponent<GameLoop>();
			IGameTimer timer = contextView.GetComponent<GameLoop>();
			injectionBinder.Bind<IGameTimer>().ToValue(timer);
			Release ();
		}
	}
}
