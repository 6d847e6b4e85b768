/*
 * Two StrangeIoC commands for the home screen. One fills the home model from the home service,
 * broadcasts it, and sets up home sound. The other fetches one page of missions, either from the
 * server or from a bundled JSON resource, and passes the parsed result to the garage mission view.
 * The mission command stays retained across the asynchronous server round trip and releases itself
 * in its result handlers.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.context.api;
using LitJson;

namespace BrateRel.vt.root
{
    public class HomeStartCommand : EventCommand
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }
        [Inject]
        public IHomeModel model { get; set; }
        [Inject]
        public IHomeService service { get; set; }

        public override void Execute()
        {
            Retain();
            // The injected model is replaced by the service's freshly initialised one, and that
            // same object is sent with each of the four init events below.
            model = service.HomeModelInitData();
            service.dispatcher.Dispatch(HomeInitEvent.HomeInitData, model);
            service.dispatcher.Dispatch(HomeInitEvent.HomeMapAreaData, model);
            service.dispatcher.Dispatch(HomeInitEvent.HomeOptionData, model);
            service.dispatcher.Dispatch(HomeInitEvent.HomeCampaignData, model);
            
            // Sound setup goes out on the command's own dispatcher, not the service's dispatcher
            // used for the init events.
            dispatcher.Dispatch("SetSound",SoundSceneType.Home);
            dispatcher.Dispatch("PlayBGM", "BGM001");
            Release();
        }
    }
    //ミッションチェンジ
    public class HomeMissionChangeCommand : EventBaseCommand

    {
        public KeyValuePair<string, string>[] mParames;
        [Inject]
        public IHomeService service { get; set; }

        public override void Execute()
        {
            // If the indicator cannot start, nothing is retained or requested, so the page change
            // is skipped.
            if(NavigationDialogUtils.StartActiveIndicator (contextView.GetComponent<MonoBehaviour>()))
            {
                Retain();
                SetDataLinsener(true, OnResultUpdataSuccess, OnResultUpdataFaild);
                int page = (int)evt.data;
                // The parameters are kept in a field so the failure handler can resend the
                // identical request; for example, page 3 becomes pageIndex="3".
                mParames = new KeyValuePair<string, string>[1];
                mParames[0] = new KeyValuePair<string, string>("pageIndex", page.ToString());
                if (!GamePlayDebug.isHomeFromLocalJson)
                {
                    dataServer.OnSetTableValues("getPageMissionList", mParames);
                }
                else
                {
                    // Local-JSON mode unhooks the listeners at once and finishes synchronously. It
                    // returns the same bundled result whatever page was requested.
                    SetDataLinsener(false, OnResultUpdataSuccess, OnResultUpdataFaild);
                    TextAsset txt = Resources.Load("initJson/MissionResult") as TextAsset;
                    HomeMissionModel model = JsonMapper.ToObject<HomeMissionModel>(txt.ToString());
                    service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageMissionResultView, model);
                    NavigationDialogUtils.StopActiveIndicator();
                    Release();
                }
            }
            
        }

        public void OnResultUpdataSuccess(IEvent evt)
        {
            SetDataLinsener(false, OnResultUpdataSuccess, OnResultUpdataFaild);
            HomeMissionModel model = null;
            model = JsonMapper.ToObject<HomeMissionModel>(evt.data.ToString());
            service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageMissionResultView, model);
            NavigationDialogUtils.StopActiveIndicator();
            Release();
        }

        public void OnResultUpdataFaild(IEvent evt)
        {
            // A code of -1 resends the request with the saved parameters and returns while still
            // retained and listening; any other code stops the indicator, loads the title scene
            // and releases.
            int number = (int)evt.data;
            if (number == -1)
            {

                dataServer.OnSetTableValues("getPageMissionList", mParames);
                return;
            }
            else
            {
                NavigationDialogUtils.StopActiveIndicator();
                dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
                SetDataLinsener(false, OnResultUpdataSuccess, OnResultUpdataFaild);
            }
            Release();
        }

    }

}
