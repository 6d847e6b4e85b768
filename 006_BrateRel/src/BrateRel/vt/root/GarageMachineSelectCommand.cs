/*
 * Asks the garage service for a machine selection model and dispatches it as
 * GarageMachineSelectView. The event's data is not read.
 */
using strange.extensions.command.impl;

using UnityEngine;

namespace BrateRel.vt.root
{
    public class GarageMachineSelectCommand : EventCommand
    {
        [Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        public override void Execute()
        {
            Retain();
            GarageMachineSelectModel model = service.SetGarageMachineSelectModel();
            service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageMachineSelectView, model);
            Release();
        }
    }
}
