/*
 * Routes part detail requests. A model from the parts library view is dispatched as is. Any other
 * origin gets a service-built model for the same unique id, with the origin type and id copied
 * from the request.
 */
using strange.extensions.command.impl;

using UnityEngine;
namespace BrateRel.vt.root
{
     
    public class GaragePartDetailCommand : EventCommand
    {
        [Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        public override void Execute()
        {
            Retain();
            GaragePartDetailModel gpModel = (GaragePartDetailModel)evt.data;
            if (gpModel.FromPartType == GarageDetailType.PartsLibaryView)
            {
                service.dispatcher.Dispatch(GarageCmdMediaEvent.GaragePartDetailView, gpModel);          
            }else
            {
                GaragePartDetailModel model = service.SetGaragePartDetailModel(gpModel.uniqueId);
                // Overwrites the service's values so the view receives the requester's origin and
                // id.
                model.FromPartType = gpModel.FromPartType;
                model.uniqueId = gpModel.uniqueId;
                service.dispatcher.Dispatch(GarageCmdMediaEvent.GaragePartDetailView, model);
            }
            
            Release();
        }
    }

}
