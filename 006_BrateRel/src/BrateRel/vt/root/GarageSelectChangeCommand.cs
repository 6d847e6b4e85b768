/*
 * Saves the pending deck, machine and parts, to the data server with setDecks. On success the
 * pending garage change info becomes the saved car info. If that fails with code -1, a tutorial
 * view is chosen by whether the change came from the machine screen or the part screen; any other
 * code loads the title scene.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
    public class GarageSelectChangeCommand : EventBaseCommand
    {
        public string changeFlag = string.Empty;

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        public override void Execute()
        {
            Retain();
            // Event data is read as text: "0" means machine and "1" means part; any other value
            // shows no tutorial on failure.
            changeFlag = evt.data.ToString();//1:Part, 0:Machine

            // Uses the RootManageSingleton component as the indicator host rather than the
            // injected contextView.
            if (NavigationDialogUtils.StartActiveIndicator(RootManageSingleton.Instance().GetComponent<MonoBehaviour>()))
            {
                SetDataLinsener(true, OnSetDataSuccess, OnSetDataFaild);
                // The parameters come from GarageMainService.getGarageChangeParam, built from the
                // pending change info.
                dataServer.OnSetTableValues("setDecks", service.getGarageChangeParam());
            }
        }
        //データ送受成功時の処理
        private void OnSetDataSuccess(IEvent evt)
        {
            SetDataLinsener(false, OnSetDataSuccess, OnSetDataFaild);
            // After this, the compose services see the pending change as the current deck.
            HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.carInfo = HomeManageSingleton.Instance().homeCarGarageChangeInfo;
            NavigationDialogUtils.StopActiveIndicator();
            Release();
        }
        // データ送受失敗時の処理
        private void OnSetDataFaild(IEvent evt)
        {
            // Clears the HomeBaseView request flag, which only this failure path does.
            HomeBaseView.DbRequestIng = false;
            NavigationDialogUtils.StopActiveIndicator();
            SetDataLinsener(false, OnSetDataSuccess, OnSetDataFaild);

            int ErroCode = (int)evt.data;
            // Codes other than -1 load the title scene; -1 shows a tutorial view keyed by
            // changeFlag instead.
            if (ErroCode != -1)
            {
                dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
            }else if(ErroCode == -1)
            {
                if (changeFlag == "0")
                {
                    TutorialModelView.TutorialView("garageMachineChangeView2");
                }
                else if (changeFlag == "1")
                {
                    TutorialModelView.TutorialView("garagePartChangeView3");
                }
                   
              
            }
            Release();
        }
    }
}
