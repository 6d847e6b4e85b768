/*
 * Builds a sale screen model from the GarageSaleParams in the event and dispatches it to the view
 * as GarageSaleView. Retain and Release both run inside Execute, and no server call is made.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
    public class GarageSaleCommand : EventCommand
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        public override void Execute()
        {

            Retain();

            GarageSaleParams saleParam = (GarageSaleParams)evt.data;
            GarageSaleModel garageSaleModel = service.SetGarageSaleModel(saleParam);

            service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageSaleView, garageSaleModel);
            Release();
        }
    }
}
