/*
 * Builds a machine-compose confirm model from the event's GarageComposeParam through the garage
 * service. It dispatches that model as GarageMachineComposeConfiorm inside a synchronous
 * Retain/Release pair.
 */
using strange.extensions.command.impl;
using LitJson;
using UnityEngine;
namespace BrateRel.vt.root
{

    public class GarageMachineComposeConfirmCommand : EventCommand
    {
        [Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        public override void Execute()
        {
            Retain();
            GarageComposeParam comParam = (GarageComposeParam)evt.data;
            // Shares the parameter type with part compose, but the service's machine-specific
            // builder is used here.
            GarageMachineComposeModel model = service.SetGarageMachineComposeConfirmModel(comParam);
            service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageMachineComposeConfiorm, model);
            Release();
        }
    }

}
