/*
 * Plays a fixed video full screen and then announces the tutorial. PlayMovie starts a coroutine
 * that calls Handheld.PlayFullScreenMovie, waits one frame, then shows the loading indicator and
 * dispatches TutorialOpening, which MovieMediator relays onward.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
    public class MovieView:View
    {
        [Inject]
        public IEventDispatcher dispatcher{ get; set; }

        internal void init ()
        {
        }

        internal void PlayMovie ()
        {
            StartCoroutine (PlayVideoCoroutine ("Sample.mp4"));
        }

        IEnumerator PlayVideoCoroutine(string videoPath)
        {
            // 動画の拡大縮小
            FullScreenMovieScalingMode scalingMode = FullScreenMovieScalingMode.AspectFit;
            //拡大縮小は見る環境に応じて変更！
         
            //FullScreenMovieControlMode controlModeはこちらを参照ください。
            //https://unity3d.com/jp/learn/tutorials/modules/beginner/scripting/fullscreenmoviecontrolmode
            Handheld.PlayFullScreenMovie (videoPath, Color.black, FullScreenMovieControlMode.CancelOnInput, scalingMode);
            // Yielding one frame moves the tutorial dispatch to a later frame than the movie call.
            yield return null;

            //IOSではエラーがおきてしまうのでここに最終コーデ入れとかないといけつです

            //チュートリアルのシーンを読む
            OnGamestart();

        }

        public void OnGamestart ()
        {
            // The loading indicator is turned on before the dispatch, so it is already showing
            // when listeners start the scene load.
            LoadingDialogUtils.ActiveLoading (true);
            dispatcher.Dispatch(MovieEvent.TutorialOpening);
        }
    }
}
