/*
 * Builds a part-compose confirm model by passing the event's GarageComposeParam to the garage
 * service. It then dispatches that model as GarageComposeConfirmView on the service's dispatcher,
 * with Retain and Release around the synchronous work.
 */
using strange.extensions.command.impl;
using LitJson;
using UnityEngine;
namespace BrateRel.vt.root
{

    public class GarageComposeConfirmCommand : EventCommand
    {
        [Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        public override void Execute()
        {
            Retain();
			// The cast throws if the event data is not a GarageComposeParam.
			GarageComposeParam comParam = (GarageComposeParam)evt.data;
            GaragePartComposeModel model = service.SetGarageComposeConfirmModel(comParam);
            service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageComposeConfirmView, model);
			Release();
        }
    }

}
