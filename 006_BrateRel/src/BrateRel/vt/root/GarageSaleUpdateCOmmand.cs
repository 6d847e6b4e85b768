/*
 * Sends a sale request to the data server and stores the mission count the server returns. Execute
 * acts only when the activity indicator starts. It then retains the command, registers both
 * handlers, and posts sales table values built from a GarageSaleModel. The success handler parses
 * the reply as JSON into GarageSaleMission, copies resultCount into the profile and dispatches
 * GarageSaleSuccess. Each handler stops the indicator, unregisters both handlers and releases the
 * command.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace BrateRel.vt.root
{
    public class GarageSaleUpdateCommand : EventBaseCommand
    {
        private KeyValuePair<string, string>[] parameters;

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
                SetDataLinsener(true, SetUpdateTrunSuccess, SetUpdateTrundataFaild);
                GarageSaleModel model = (GarageSaleModel)evt.data;
                // Stays 0 for any detail type other than the two sale views: 1 for machines, 2 for
                // parts.
                int tempDetalType = 0;

                switch (model.detalType)
                {
                    case GarageDetailType.MachineSaleView:
                        tempDetalType = 1;
                        break;
                    case GarageDetailType.PartsSaleView:
                        tempDetalType = 2;
                        break;
                }

                // The list holds one type entry, one sale entry per selected id, then a closing
                // sale entry with an empty value; e.g. parts with ids a and b give type 2, sale a,
                // sale b, sale empty.
                List<KeyValuePair<string, string>> tempParamList = new List<KeyValuePair<string, string>>();
                List<string> tempList = model.saleSelectParams.selectedUniqueId;
                tempParamList.Add(new KeyValuePair<string, string>("type", tempDetalType.ToString()));
                for (int cnt = 0; cnt < tempList.Count; cnt++ )
                {
                    tempParamList.Add(new KeyValuePair<string, string>("sale", tempList[cnt]));
                }
                // Always appended, so even an empty selection sends one sale entry.
                tempParamList.Add(new KeyValuePair<string, string>("sale", string.Empty));

                parameters = tempParamList.ToArray();
                dataServer.OnSetTableValues("sales", parameters);
            }
        }

        private void SetUpdateTrunSuccess(IEvent evt)
        {
            NavigationDialogUtils.StopActiveIndicator();
            SetDataLinsener(false, SetUpdateTrunSuccess, SetUpdateTrundataFaild);
            GarageSaleMission tempMissionData;
            // The reply is turned into a string and parsed with LitJson; only resultCount is used.
            tempMissionData = JsonMapper.ToObject<GarageSaleMission>(evt.data.ToString());
            // Overwrites the profile's missionFinishCount with the server's count rather than
            // adding to it.
            HomeManageSingleton.Instance().homeManageModel.profileInfo.missionFinishCount = tempMissionData.resultCount;

            service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageSaleSuccess);

            Release(); 
        }

        // データ送受失敗時の処理
        private void SetUpdateTrundataFaild(IEvent evt)
        {
            NavigationDialogUtils.StopActiveIndicator();
            SetDataLinsener(false, SetUpdateTrunSuccess, SetUpdateTrundataFaild);

            int ErroCode = (int)evt.data;
            // Code -1 only ends the command; any other code loads the title scene.
            if (ErroCode != -1)
            {
                dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
            }
            Release();
        }
    }
}
