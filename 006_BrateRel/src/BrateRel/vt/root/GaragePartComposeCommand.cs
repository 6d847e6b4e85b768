/*
 * Opens part compose when the activity indicator starts: the event's unique id string goes to the
 * service, and the resulting model is dispatched as GaragePartComposeView.
 */
using strange.extensions.command.impl;
using LitJson;
using UnityEngine;
namespace BrateRel.vt.root
{
    public class GaragePartComposeCommand : EventCommand
    {
        [Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        public override void Execute()
        {
            if (NavigationDialogUtils.StartActiveIndicator(contextView.GetComponent<MonoBehaviour>()))
			{
                Retain();
                // The cast throws if the data is not a string.
                string uniqueId = (string)evt.data;
                GaragePartComposeModel model = service.SetGaragePartComposeModel(uniqueId);
                service.dispatcher.Dispatch(GarageCmdMediaEvent.GaragePartComposeView, model);
                Release();
            }
        }
    }

}
