/*
 * Opens part selection for a deck change. The event's DeckPartsChange goes to the service, and the
 * resulting model is dispatched as GaragePartsSelectView. All of this runs only when the activity
 * indicator starts.
 */
using strange.extensions.command.impl;

using UnityEngine;
namespace BrateRel.vt.root
{
     
    public class GaragePartsSelectCommand : EventCommand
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

                DeckPartsChange change = (DeckPartsChange)evt.data;
                GaragePartsSelectModel model = service.SetGaragePartsSelectModel(change);
                // Sets the dispatched model to carry the same DeckPartsChange the service
                // received.
                model.selectedPart = change;
                service.dispatcher.Dispatch(GarageCmdMediaEvent.GaragePartsSelectView, model);
                Release();
            }
        }
    }

}
