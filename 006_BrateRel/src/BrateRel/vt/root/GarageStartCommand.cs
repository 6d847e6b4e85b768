/*
 * Entry command for the garage: it asks the garage service for the main GarageModel and dispatches
 * it as GarageView. Retain and Release surround only synchronous work.
 */
using strange.extensions.command.impl;

using UnityEngine;
namespace BrateRel.vt.root
{

    public class GarageStartCommand : EventCommand
    {
        [Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        [Inject]
        public IDataMainService dataServer { get; set; }

        public override void Execute()
        {
            Retain();
            GarageModel model = service.SetGarageModel();
            service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageView, model);
            Release(); 
        }  
    }
}
