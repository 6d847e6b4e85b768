/*
 * Connects MovieView to the context. A MoviePlay event on the context dispatcher starts playback
 * in the view. The view's TutorialOpening event, raised after playback, is forwarded to the
 * context as a request to load the tutorial scene.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
    public class MovieMediator:EventMediator
    {
        [Inject]
        public MovieView view{ get; set; }

        public override void OnRegister ()
        {
            view.dispatcher.AddListener(MovieEvent.TutorialOpening ,OnStartTutorial);
            dispatcher.AddListener(MovieEvent.MoviePlay, OnMovieStart);
        }

        public override void OnRemove ()
        {
            view.dispatcher.RemoveListener (MovieEvent.TutorialOpening, OnStartTutorial);
            dispatcher.RemoveListener(MovieEvent.MoviePlay, OnMovieStart);
        }

        public void OnStartTutorial()
        {
            dispatcher.Dispatch(SceneLoadEvent.LoadTutorialScene);
        }

        public void OnMovieStart()
        {
            view.PlayMovie();
        }
    }
}
