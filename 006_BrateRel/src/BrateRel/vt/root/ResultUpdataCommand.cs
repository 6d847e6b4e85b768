/*
 * Sends the play result under setAggregateScore while a busy indicator shows, then parses the
 * reply into a GameResultInfo and dispatches ResultUpdataOver. The command stays retained across
 * the asynchronous call until a success or a non-retry failure releases it.
 */
using strange.extensions.command.api;



using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using System.Collections.Generic;
using LitJson;

namespace BrateRel.vt.root {
    public class ResultUpdataCommand : EventBaseCommand
    {

        public ResultUpdataCommand()
        {

        }

        [Inject]
        public IResultService server { get; set; }
        /// <summary>
        /// Kept so that a failure with code -1 can be resent with exactly the same parameters.
        /// </summary>
        private KeyValuePair<string, string>[] mParames;


        public override void Execute()
        {
	        // If the indicator cannot start, nothing is sent and the command is not retained.
	        if (NavigationDialogUtils.StartActiveIndicator(contextView.GetComponent<MonoBehaviour>()))
	        {
		        Retain();
		        SetDataLinsener(true, OnResultUpdataSuccess, OnResultUpdataFaild);
		        var resultModel = (PlayResultModel)evt.data;
		        mParames = server.getResultUpdateParam(resultModel);
		        dataServer.OnSetTableValues("setAggregateScore", mParames);
	        }
        }

        public void OnResultUpdataSuccess(IEvent evt)
        {
            SetDataLinsener(false, OnResultUpdataSuccess, OnResultUpdataFaild);

            GameResultInfo baseInfo;

            // With the local-JSON debug flag, the reply is ignored and a bundled GameResult
            // resource is parsed instead.
            if (GamePlayDebug.isPlayFromLocalJson)
            {
                TextAsset textAseet = Resources.Load("initJson/GameResult") as TextAsset;
                baseInfo = JsonMapper.ToObject<GameResultInfo>(textAseet.ToString());
            }
            else
            {
                baseInfo = JsonMapper.ToObject<GameResultInfo>(evt.data.ToString());
            }
            dispatcher.Dispatch(ResultEvent.ResultUpdataOver, baseInfo);
            NavigationDialogUtils.StopActiveIndicator();
            Release();
        }

        public void OnResultUpdataFaild(IEvent evt)
        {
			int errorCode = (int)evt.data;
			// Code -1 retries at once and leaves the listeners, the indicator and the retain in
			// place. Any other code abandons the update and returns to the title scene.
			if (errorCode == -1) {
				dataServer.OnSetTableValues ("setAggregateScore", mParames);
				return;
			} else {
				NavigationDialogUtils.StopActiveIndicator ();
				dispatcher.Dispatch (SceneLoadEvent.LoadTitleScene);
				SetDataLinsener (false, OnResultUpdataSuccess, OnResultUpdataFaild);

			}
            Release();
        }
    }    
}
