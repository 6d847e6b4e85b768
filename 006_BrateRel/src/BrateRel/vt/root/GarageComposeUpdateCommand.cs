/*
 * Sends a part-compose request to the data server and reports the outcome. Execute starts the
 * activity indicator, registers the success and failure listeners, and builds the parameter list.
 * The command stays retained until one handler stops the indicator, unregisters both listeners and
 * releases it. On success, the server's JSON fills the result model and the profile's mission
 * count before GaragePartComposeResult is dispatched. On failure, code -1 opens a tutorial view
 * and any other code loads the title scene.
 */
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.api;

using UnityEngine;
using LitJson;

using strange.extensions.command.impl;
namespace BrateRel.vt.root
{
    
    public class GarageComposeUpdateCommand : EventBaseCommand
    {
        [Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }
        KeyValuePair<string, string>[] parameters;
        ComposeResultModel resultModel = new ComposeResultModel();

        public override void Execute()
        {
            // When StartActiveIndicator returns false, nothing is sent and the command is not
            // retained.
            if (NavigationDialogUtils.StartActiveIndicator(contextView.GetComponent<MonoBehaviour>()))
            {
                Retain();
                // Listeners go on before the request is sent, so a reply raised during
                // OnSetTableValues still reaches a handler.
                SetDataLinsener(true, OnSetDataSuccess, OnSetDataFaild);
                resultModel = (ComposeResultModel)evt.data;

                // Slot 0 holds the base part and slots 1..n hold the selected ids. For example,
                // two selections give baseParts, parts1 and parts2.
                parameters = new KeyValuePair<string, string>[resultModel.comparam.selectedUniqueId.Count + 1];
                parameters[0] = new KeyValuePair<string, string>("baseParts", resultModel.comparam.mainUniqueId);

                for (int i = 1; i <= resultModel.comparam.selectedUniqueId.Count; i++)
                {
                    parameters[i] = new KeyValuePair<string, string>("parts" + i,
                            resultModel.comparam.selectedUniqueId[i - 1].ToString());
                }

                dataServer.OnSetTableValues("strength", parameters);
            }
        }

        private void OnSetDataSuccess(IEvent evt)
        {
            NavigationDialogUtils.StopActiveIndicator();
            SetDataLinsener(false, OnSetDataSuccess, OnSetDataFaild);

            // Clears the shared in-flight flag on both paths so a later request is not held back.
            HomeBaseView.DbRequestIng = false;
            // The mapping throws if the response text does not parse as GaragePartsComposeMission.
            GaragePartsComposeMission composeMission = JsonMapper.ToObject<GaragePartsComposeMission>(evt.data.ToString());
            resultModel.BaseNewPart = composeMission.baseParts;
            HomeManageSingleton.Instance().homeManageModel.profileInfo.missionFinishCount = composeMission.missionFinishCount;
            service.dispatcher.Dispatch(GarageCmdMediaEvent.GaragePartComposeResult, resultModel);
            Release();
        }

        private void OnSetDataFaild(IEvent evt)
        {
            NavigationDialogUtils.StopActiveIndicator();
            SetDataLinsener(false, OnSetDataSuccess, OnSetDataFaild);

            HomeBaseView.DbRequestIng = false;
            // The unboxing cast requires evt.data to be a boxed int.
            int code = (int)evt.data;
            if (code != -1)
                dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
            else
                TutorialModelView.TutorialView("garagePartComposeView5");
            Release();
        }



    }
}
