/*
 * Hosts the movie scene. MovieRoot creates a MovieContext in Awake and unbinds it on destroy.
 * MovieStartCommand runs on context start, hides the loading indicator and dispatches
 * MovieEvent.MoviePlay.
 */
using strange.extensions.context.impl;
using strange.extensions.command.impl;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
    public class MovieRoot : ContextView
    {
        private MovieContext movieContext;

        private void Awake()
        {
            // The same instance goes into the base context field and into the private field, which
            // keeps the concrete type so OnDestroy can call contextUnbind.
            context = movieContext = new MovieContext(this);
        }

        protected override void OnDestroy()
        {
            // A root whose Awake never ran has no context, so unbinding and the asset unload are
            // both skipped.
            if (movieContext != null)
            {
                movieContext.contextUnbind();
                AssetBundleManager.SetUnloadUnusedAssets();
            }
        }
    }

    public class MovieStartCommand : EventCommand
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }


        public override void Execute()
        {
            Retain();
            LoadingDialogUtils.ActiveLoading(false);
			dispatcher.Dispatch(MovieEvent.MoviePlay);
			Release();
        }
    }
}
