/*
 * Checks a serial code against the data server and reports the result. Execute proceeds only if
 * the activity indicator starts. It then closes the web view, registers set-listeners and sends
 * the code as the single parameter of a "checkCampaign" request. On success, the response text is
 * parsed by the campaign service and the resulting view model is dispatched as
 * GetCampaignResponse. Both handlers unregister the listeners and stop the indicator first.
 */
using strange.extensions.command.impl;
using UnityEngine;
using strange.extensions.context.api;
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;


namespace BrateRel.vt.root
{
    public class CampaignCommand : EventBaseCommand
    {
        KeyValuePair<string, string>[] parameters;

        public CampaignCommand ()
        {
        }

        [Inject (ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView {
            get;
            set;
        }

        [Inject]
        public IHomeModel model{
            get;
            set;
        }

        [Inject]
        public IHomeCampaignService service {
            get;
            set;
        }

        public override void Execute ()
        {
            // When StartActiveIndicator returns false, nothing is registered or sent for this
            // event.
            if (NavigationDialogUtils.StartActiveIndicator (RootManageSingleton.Instance ().GetComponent<MonoBehaviour>())) {
                Retain ();
                MonoSingleton<UniWebUtils>.Instance.CloseWebView ();
                SetDataLinsener (true, SetGetCampaignSuccess, SetGetCampaignFaild);
                string _serialCodeId = (string)evt.data;
                // One key/value pair is sent, with key "serialCodeID" and the string payload of
                // the triggering event as its value.
                parameters = new KeyValuePair<string, string> [1];
                parameters [0] = new KeyValuePair<string, string> ("serialCodeID", _serialCodeId);
                dataServer.OnSetTableValues ("checkCampaign", parameters);
                Release();
            }
        }

        private void SetGetCampaignSuccess (IEvent evt)
        {
            SetDataLinsener (false, SetGetCampaignSuccess, SetGetCampaignFaild);
            NavigationDialogUtils.StopActiveIndicator ();
            SerialUpdateViewModel viewModel = service.SerialUpdateJson (evt.data.ToString ());
            dispatcher.Dispatch (CampaignEvent.GetCampaignResponse, viewModel);
        }

        private void SetGetCampaignFaild (IEvent evt)
        {

            NavigationDialogUtils.StopActiveIndicator ();
            SetDataLinsener (false, SetGetCampaignSuccess, SetGetCampaignFaild);
            // The failure payload must be a boxed int. Any code other than -1 sends the player
            // back to the title scene, and -1 leaves the scene unchanged.
            int _resultCode = (int)evt.data;
            if (_resultCode != -1) {
                dispatcher.Dispatch (SceneLoadEvent.LoadTitleScene);
            }
        }
    }
}
