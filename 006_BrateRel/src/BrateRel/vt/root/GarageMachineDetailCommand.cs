/*
 * Routes machine detail requests. A model coming from the machine library view is forwarded
 * unchanged. Otherwise the service builds a fresh model by unique id, and the caller's id and
 * origin type are copied onto it before GarageMachineDetailView is dispatched.
 */
using strange.extensions.command.impl;

using UnityEngine;
namespace BrateRel.vt.root
{

    public class GarageMachineDetailCommand : EventCommand
    {
        [Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        public override void Execute()
        {
            Retain();
            GarageMachineDetailModel machineModel = (GarageMachineDetailModel)evt.data;
            if (machineModel.FromMachieType == GarageDetailType.MachineLibaryView)
            {
                service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageMachineDetailView, machineModel);
            }
            else
            {
                GarageMachineDetailModel model = service.SetGarageMachineDetailModel(machineModel.uniqueId);
                // Copied back so the dispatched model keeps the requester's id and origin,
                // whatever the service filled in.
                model.uniqueId = machineModel.uniqueId;
                model.FromMachieType = machineModel.FromMachieType;
                service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageMachineDetailView, model);
            }
            Release();
        }
    }

}
