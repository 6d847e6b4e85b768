/*
 * Strange IoC context for the play scene: it binds IPlayService to a singleton PlayService,
 * mediates PlayMangeView with PlayMangeMediator and routes PlayResultScene events to
 * GameResultCommand; unbind removes these three bindings.
 */
namespace BrateRel.vt.root
{
	using UnityEngine;
	using strange.extensions.context.api;
	using strange.extensions.context.impl;

	public class PlayContext : MVCSContext
	{
		public PlayContext(MonoBehaviour view) : base(view)
		{
		}

		public PlayContext (MonoBehaviour view, ContextStartupFlags flags): base(view, flags)
		{
		}

		/// <summary>
		/// IPlayService is unbound first so the singleton PlayService binding replaces any earlier
		/// one.
		/// </summary>
		protected override void mapBindings()
		{
            //Service
            injectionBinder.Unbind<IPlayService>();
            injectionBinder.Bind<IPlayService> ().To<PlayService> ().ToSingleton ();

            //View
            mediationBinder.Bind<PlayMangeView>().To<PlayMangeMediator>();

            //Command
            commandBinder.Bind(PlaySceneEvent.PlayResultScene).To<GameResultCommand> ();
		}

		/// <summary>
		/// PlayRoot.OnDestroy calls this before removing the context, undoing each binding made in
		/// mapBindings.
		/// </summary>
		public void unbind(){

            injectionBinder.Unbind<IPlayService> (injectionBinder.GetBinding<IPlayService> ());

            mediationBinder.Unbind<PlayMangeView>(mediationBinder.GetBinding<PlayMangeView>());

            commandBinder.Unbind (PlaySceneEvent.PlayResultScene);

        }
	}
}
