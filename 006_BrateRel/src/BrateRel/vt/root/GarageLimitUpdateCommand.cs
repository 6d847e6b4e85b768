/*
 * Sends a limit-break request for a base machine and a material machine to the data server and
 * passes the outcome on. Execute acts only when the activity indicator starts. It then retains the
 * command, registers the success and failure handlers, and posts the two ids as limitBreak table
 * values. Each handler stops the indicator, unregisters both handlers and releases the command, so
 * the command stays alive until one reply arrives.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using System.Collections.Generic;

namespace BrateRel.vt.root
{
    public class GarageLimitUpdateCommand : EventBaseCommand
    {
        private KeyValuePair<string, string>[] parameters;
        private LimitResultModel resultModel;

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        public override void Execute()
        {
            // If the indicator cannot be started, nothing is sent and the command is not retained.
            if (NavigationDialogUtils.StartActiveIndicator(contextView.GetComponent<MonoBehaviour>()))
            {
                Retain();
                SetDataLinsener(true, OnSetDataSuccess, OnSetDataFaild);

                resultModel = (LimitResultModel)evt.data;

                // Two fixed entries: machine1 is the base id and machine2 is the material id, both
                // taken from the event's LimitResultModel.
                parameters = new KeyValuePair<string, string>[2];
                parameters[0] = new KeyValuePair<string, string>("machine1", resultModel.limitParam.BaseUniqueId.ToString());
                parameters[1] = new KeyValuePair<string, string>("machine2", resultModel.limitParam.MaterialUniqueId.ToString());

                dataServer.OnSetTableValues("limitBreak", parameters);
            }
        }

        //データ送受成功時の処理
        private void OnSetDataSuccess(IEvent evt)
        {
            NavigationDialogUtils.StopActiveIndicator();
            SetDataLinsener(false, OnSetDataSuccess, OnSetDataFaild);

            // Forwards the same LimitResultModel it received; the reply data in evt is not read.
            service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageMachineLimitResult, resultModel);

            Release();
        }

        // データ送受失敗時の処理
        private void OnSetDataFaild(IEvent evt)
        {
            NavigationDialogUtils.StopActiveIndicator();
            SetDataLinsener(false, OnSetDataSuccess, OnSetDataFaild);

            int ErroCode = (int)evt.data;
            // Code -1 only ends the command; any other code sends the player back to the title
            // scene.
            if (ErroCode != -1)
            {
                dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
            }
            Release();
        }
    }
}
