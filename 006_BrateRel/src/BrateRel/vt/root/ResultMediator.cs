/*
 * Connects the result view to the application's event bus. It listens on the context dispatcher
 * for the show and update-finished events, and on the view's dispatcher for navigation, sound and
 * tutorial requests. ShowResult initializes the view and, outside the tutorial, dispatches
 * ResultUpdata. The later ResultUpdataOver event fills the view's flags and result info.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using LitJson;

namespace BrateRel.vt.root
{
	public class ResultMediator : EventMediator
	{

		[Inject]
		public ResultView view {get; set;}

		public override void OnRegister ()
		{
			dispatcher.AddListener (ResultEvent.ShowResult, InitResultView);
			dispatcher.AddListener (ResultEvent.ResultUpdataOver, UpdataedResult);
			view.dispatcher.AddListener (ResultEvent.BackToHome, loadMoveHome);
			view.dispatcher.AddListener ("PlaySE", OnPlaySE);
			view.dispatcher.AddListener ("PlayVoice", OnPlayVoice);
			view.dispatcher.AddListener (TutorialViewMediaEvent.playOverCommand, OnRequestPlayOver);

		}

		/// <summary>
		/// Removes exactly the handlers OnRegister added, using the same method references, and
		/// then calls unInit on the view.
		/// </summary>
		public override void OnRemove ()
		{
			dispatcher.RemoveListener (ResultEvent.ShowResult, InitResultView);
			dispatcher.RemoveListener (ResultEvent.ResultUpdataOver, UpdataedResult);
			view.dispatcher.RemoveListener (ResultEvent.BackToHome, loadMoveHome);
			view.dispatcher.RemoveListener ("PlaySE", OnPlaySE);
			view.dispatcher.RemoveListener ("PlayVoice", OnPlayVoice);
			view.dispatcher.RemoveListener (TutorialViewMediaEvent.playOverCommand, OnRequestPlayOver);
			view.unInit ();
		}

		public void loadMoveHome ()
		{
			dispatcher.Dispatch (SceneLoadEvent.LoadHomeScene, HomeSceneEvent.LoadPlayScene);
		}

		/// <summary>
		/// Outside the tutorial, the indicator is passed false here and true later in
		/// UpdataedResult. The tutorial sets fixed flags, dispatches no ResultUpdata and leaves
		/// isUpdataedFlag false.
		/// </summary>
		public void InitResultView (IEvent evt)
		{

			view.isUpdataedFlag = false;

			view.init ((PlayResultModel)evt.data);

			if (!TutorialManageView.Tutorial) {

				if (PlayManageSingleton.Instance ().playModelType == PlayModelType.Continue) {

					view.ShowNormalView ();
					view.IndicatorControl (false);
				} else {

					view.ShowEventView ();

					view.eventIndicatorControl (false);
				}

				dispatcher.Dispatch (ResultEvent.ResultUpdata, evt.data);

			} else {
				view.ShowNormalView ();
				view.IndicatorControl (true);
				view.isRankUp = false;
				view.isLevelUp = true;
			}
		}

		public void UpdataedResult (IEvent evt)
		{
			view.isUpdataedFlag = true;
			if (PlayManageSingleton.Instance ().playModelType == PlayModelType.Continue) {
				view.IndicatorControl (true);
			} else {
				view.eventIndicatorControl (true);
			}
			GameResultInfo gameResultInfo = (GameResultInfo)evt.data;

			// For a numeric flag, Convert.ToBoolean gives false for 0 and true for any other
			// value. Both info objects must be non-null.
			view.isRankUp = System.Convert.ToBoolean (gameResultInfo.rankUpInfoObject.rankUpFlag);

			view.isLevelUp = System.Convert.ToBoolean (gameResultInfo.levelupInfoObject.levelUpFlag);

			view.gameResultInfo = gameResultInfo;
		}

		public void OnRequestPlayOver ()
		{
			AssetBundleManager.UnloadPlayAssets ();

			dispatcher.Dispatch (SceneLoadEvent.LoadHomeScene, HomeSceneEvent.LoadTutorialScene);

			MonoBehaviour.Destroy (GameObject.Find ("TutorialContextView"));
		}

		private void OnPlaySE (IEvent evt)
		{
			// Relays the whole IEvent, not evt.data, as the payload for context listeners.
			dispatcher.Dispatch ("PlaySE", evt);
		}

		private void OnPlayVoice (IEvent evt)
		{
			dispatcher.Dispatch ("PlayVoice", evt);
		}
	}
}
