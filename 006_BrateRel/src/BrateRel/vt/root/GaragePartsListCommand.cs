/*
 * Builds the garage parts list model through the service and dispatches it as GaragePartsListView.
 * This happens only if StartActiveIndicator returns true; otherwise the event is ignored.
 */
using strange.extensions.command.impl;

using UnityEngine;

namespace BrateRel.vt.root
{
    public class GaragePartsListCommand : EventCommand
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
                GaragePartsListModel model = service.SetGaragePartsListModel();
                service.dispatcher.Dispatch(GarageCmdMediaEvent.GaragePartsListView, model);
                Release();
            }
        }
    }
}
