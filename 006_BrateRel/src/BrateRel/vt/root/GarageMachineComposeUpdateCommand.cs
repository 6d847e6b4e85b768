/*
 * Sends a machine-compose request to the data server and reports the outcome. Execute starts the
 * activity indicator, registers listeners, builds the parameters and keeps the command retained.
 * Either handler then stops the indicator, removes both listeners and releases the command.
 * Success maps the JSON reply into the result model and mission count and dispatches
 * GarageMachineComposeResult. Failure with any code other than -1 loads the title scene.
 */
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;
using LitJson;
using UnityEngine;

using strange.extensions.command.impl;
namespace BrateRel.vt.root
{

    public class GarageMachineComposeUpdateCommand : EventBaseCommand
    {
        [Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        /// <summary>
        /// Replaced by the event's model in Execute; the handlers then write the server result into
        /// that same object.
        /// </summary>
        MachineComposeResultModel resultModel = new MachineComposeResultModel();

        public override void Execute()
        {
            // Returning false skips the request entirely and never retains the command.
            if (NavigationDialogUtils.StartActiveIndicator(contextView.GetComponent<MonoBehaviour>()))
            {
                Retain();
                SetDataLinsener(true, OnSetDataSuccess, OnSetDataFaild);
                resultModel = (MachineComposeResultModel)evt.data;

                // Slot 0 carries the base machine and slots 1..n the selections. For example,
                // three selections give baseMachine, machine1, machine2 and machine3.
                KeyValuePair<string, string>[] parameters = new KeyValuePair<string, string>[resultModel.comparam.selectedUniqueId.Count + 1];
                parameters[0] = new KeyValuePair<string, string>("baseMachine", resultModel.comparam.mainUniqueId);

                for (int i = 1; i <= resultModel.comparam.selectedUniqueId.Count; i++)
                {
                    parameters[i] = new KeyValuePair<string, string>("machine" + i,
                            resultModel.comparam.selectedUniqueId[i - 1].ToString());
                }

                dataServer.OnSetTableValues("machineStrength", parameters);
            }
        }

        private void OnSetDataSuccess(IEvent evt)
        {
            NavigationDialogUtils.StopActiveIndicator();
            SetDataLinsener(false, OnSetDataSuccess, OnSetDataFaild);

            // The mapping throws if the reply text does not parse as GarageMachineComposeMission.
            GarageMachineComposeMission composeMission = JsonMapper.ToObject<GarageMachineComposeMission>(evt.data.ToString());
            resultModel.BaseNewMachine = composeMission.baseMachine;
            HomeManageSingleton.Instance().homeManageModel.profileInfo.missionFinishCount = composeMission.missionFinishCount;
            service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageMachineComposeResult, resultModel);
            Release();
        }

        private void OnSetDataFaild(IEvent evt)
        {
            NavigationDialogUtils.StopActiveIndicator();
            SetDataLinsener(false, OnSetDataSuccess, OnSetDataFaild);

            // Code -1 only releases the command, leaving the current scene in place.
            int code = (int)evt.data;
            if (code != -1)
                dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
            Release();
        }

    }
}
