/*
 * Opens machine compose: it takes the machine's unique id from the event, has the garage service
 * build a compose model for it, and dispatches GarageMachineComposeView. This happens only if
 * StartActiveIndicator returns true.
 */
using strange.extensions.command.impl;
using LitJson;
using UnityEngine;
namespace BrateRel.vt.root
{
    public class GarageMachineComposeCommand : EventCommand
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
                // Event data must be the machine's unique id as a string.
                string uniqueId = (string)evt.data;
                GarageMachineComposeModel model = service.SetGarageMachineComposeModel(uniqueId);
                service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageMachineComposeView, model);
				Release();
            }
        }
    }
}
