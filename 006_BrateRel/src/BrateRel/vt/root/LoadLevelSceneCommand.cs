/*
 * Loads a scene named by the string in the event data. Title, Movie and Tutorial replace the
 * current scene, and GameResult, HomeGacha and HomeShop are added on top of it. The three manage
 * names load asynchronously in a coroutine run on the root singleton. That coroutine drives the
 * loading percentage and lets the scene activate only once the bar is full. The command is
 * retained in Execute and released when the coroutine's branch ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
    public class LoadLevelSceneCommand : EventCommand
    {
        /// <summary>
        /// Holds the pending load, whose activation is held back until the progress bar finishes.
        /// </summary>
        private AsyncOperation async;
        /// <summary>
        /// The percentage already shown; it rises by one per frame toward toProgress.
        /// </summary>
        private int displayProgress;
        /// <summary>
        /// The target percentage, derived each frame from async.progress.
        /// </summary>
        private int toProgress;
        /// <summary>
        /// The HomeManageAsset and PlayManage bars start at 60 and add up to 40, while HomeManage
        /// fills from 0 to 100 on its own.
        /// </summary>
        private int percent60 = 60;
        private int percent40 = 40;
        private int percent100 = 100;

        public LoadLevelSceneCommand()
        {
        }

        public override void Execute()
        {
            Retain();

            String loadName = evt.data as String;
            // A null payload, a non-string payload (which the as cast turns into null) or an empty
            // name throws before any load starts.
            if (string.IsNullOrEmpty(loadName))
            {
                throw new Exception("Can't load a module with a null or empty filepath.");
            }
            switch ( loadName )  
            {
                case "GameResult":
                    Application.LoadLevelAdditive (loadName);
                    break;
                case "HomeGacha":
                    Application.LoadLevelAdditive (loadName);
                    break;
                case "HomeShop":
                    Application.LoadLevelAdditive (loadName);
                    break;
                case "HomeManageAsset":
                    // StartCoroutine needs a MonoBehaviour, so the root singleton's is used.
                    RootManageSingleton.Instance().StartCoroutine(LoadSceneLevel(loadName));
                    break;
                case "HomeManage":
                    RootManageSingleton.Instance().StartCoroutine(LoadSceneLevel(loadName));
                    break;
                case "PlayManage":
                    RootManageSingleton.Instance().StartCoroutine(LoadSceneLevel(loadName));
                    break;
                case "Movie":
                    Application.LoadLevel(loadName);
                    break;
                case "Tutorial":
                    Application.LoadLevel(loadName);
                    break;
                case "Title":
                    Application.LoadLevel(loadName);
                    break;
                // Unknown names load nothing.
                default:
                    break;
            }
        }



        /// <summary>
        /// 异步加载场景
        /// 异步加载场景 协程方法  
        /// </summary>
        /// <param name="ScenesName">场景name的类型  </param>
        /// <returns></returns>
        public IEnumerator LoadSceneLevel(string ScenesName)
        {
            // Waits one frame before starting the load.
            yield return null;

            switch (ScenesName)
            {
                case "HomeManageAsset":
                    yield return null;
                    // HomeManageAsset loads the HomeManage scene but shows its progress in the 60
                    // to 100 band.
                    async = Application.LoadLevelAsync("HomeManage");
                    // While activation is disabled, Unity stops async.progress at 0.9, which is
                    // why the loops below test against 0.9.
                    async.allowSceneActivation = false;
                    displayProgress = 0;
                    toProgress = 0;
                    while (async.progress < 0.9f)
                    {
                        // Example: progress 0.5 gives toProgress 20, so the bar climbs one step
                        // per frame from 61 to 80.
                        toProgress = (int)(async.progress * percent40);
                        while (displayProgress < toProgress)
                        {
                            ++displayProgress;
                            LoadingDialogUtils.SetLoadingPercentage(percent60 + displayProgress);
                            yield return new WaitForEndOfFrame();
                        }
                        yield return null;
                    }
                    // After loading reaches 0.9, the remaining steps up to 40 are shown, so the
                    // bar ends at 60 + 40 = 100.
                    while (displayProgress < percent40)
                    {
                        ++displayProgress;
                        LoadingDialogUtils.SetLoadingPercentage(percent60 + displayProgress);
                        yield return new WaitForEndOfFrame();
                    }
                    async.allowSceneActivation = true;
                    // Yielding the operation waits until the scene is activated before hiding the
                    // loader and dispatching HOME_LOOP.
                    yield return async;
                    LoadingDialogUtils.ActiveLoading(false);
                    dispatcher.Dispatch(GameEvent.HOME_LOOP);
                    break;

                case "HomeManage":
                    yield return null;
                    async = Application.LoadLevelAsync(ScenesName);
                    async.allowSceneActivation = false;
                    displayProgress = 0;
                    toProgress = 0;
                    while (async.progress < 0.9f)
                    {
                        // Here the progress maps onto the full range, so 0.9 gives 90 and the loop
                        // below finishes from 91 to 100.
                        toProgress = (int)(async.progress * percent100);
                        while (displayProgress < toProgress)
                        {
                            ++displayProgress;
                            LoadingDialogUtils.SetLoadingPercentage(displayProgress);
                            yield return new WaitForEndOfFrame();
                        }
                        yield return null;
                    }
                    while (displayProgress < percent100)
                    {
                        ++displayProgress;
                        LoadingDialogUtils.SetLoadingPercentage(displayProgress);
                        yield return new WaitForEndOfFrame();
                    }
                    async.allowSceneActivation = true;
                    yield return async;
                    LoadingDialogUtils.ActiveLoading(false);
                    dispatcher.Dispatch(GameEvent.HOME_LOOP);
                    break;


                case "PlayManage":
                    yield return null;
                    async = Application.LoadLevelAsync(ScenesName);
                    async.allowSceneActivation = false;
                    displayProgress = 0;
                    toProgress = 0;
                    // This branch also stops once isDone is true. After activation it waits 0.3
                    // seconds before hiding the loader and sends no loop event, since
                    // GamePlayCommand dispatches PLAY_LOOP itself.
                    while (!async.isDone && async.progress < 0.9f)
                    {
                        toProgress = (int)(async.progress * percent40);
                        while (displayProgress < toProgress)
                        {
                            ++displayProgress;
                            LoadingDialogUtils.SetLoadingPercentage(percent60 + displayProgress);
                            yield return new WaitForEndOfFrame();
                        }
                        yield return null;
                    }
                    while (displayProgress < percent40)
                    {
                        ++displayProgress;
                        LoadingDialogUtils.SetLoadingPercentage(percent60 + displayProgress);
                        yield return new WaitForEndOfFrame();
                    }
                    async.allowSceneActivation = true;
                    yield return async;
                    yield return new WaitForSeconds(0.3f);
                    LoadingDialogUtils.ActiveLoading(false);
                    break;
			}

			// Releases the command retained in Execute.
			Release();
        }

    }
}
