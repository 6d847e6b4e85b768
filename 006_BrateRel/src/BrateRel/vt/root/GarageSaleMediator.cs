/*
 * Connects GarageSaleView to the garage service. On registration it runs the view's init and
 * subscribes three handlers; on removal it unsubscribes the same three. The service's
 * GarageSaleView event fills the sale preview, and its GarageSaleSuccess event applies the sale.
 * The view's GarageSaleUpdate request plays a sound and is forwarded as a command.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
namespace BrateRel.vt.root
{
    public class GarageSaleMediator : EventMediator
    {
        [Inject]
        public GarageSaleView view { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        public override void OnRegister()
        {
            view.init();
            UpdateListeners(true);
        }

        public override void OnRemove()
        {
            UpdateListeners(false);
        }

        private void UpdateListeners(bool value)
        {
            if (value)
            {
                service.dispatcher.AddListener(GarageCmdMediaEvent.GarageSaleView, InitSaleData);
                service.dispatcher.AddListener(GarageCmdMediaEvent.GarageSaleSuccess, InitSaleSuccess);
                view.dispatcher.AddListener(GarageViewMediaEvent.GarageSaleUpdate, OnSaleUpdate);
            }
            else
            {
                service.dispatcher.RemoveListener(GarageCmdMediaEvent.GarageSaleView, InitSaleData);
                service.dispatcher.RemoveListener(GarageCmdMediaEvent.GarageSaleSuccess, InitSaleSuccess);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageSaleUpdate, OnSaleUpdate);
            }
        }

        private void OnSaleUpdate(IEvent evt)
        {
            dispatcher.Dispatch("PlaySE", "SE035");
            // The whole IEvent, not evt.data, is sent as the payload of the command.
            dispatcher.Dispatch(GarageMediaCmdEvent.GarageSaleUpdate, evt);
        }

        private void InitSaleData(IEvent evt)
        {
            // The payload must be a GarageSaleModel; any other type makes this cast throw.
            view.InitSaleSellViewData((GarageSaleModel)evt.data);
        }

        private void InitSaleSuccess()
        {
            view.SaleSuccessBack();
        }
    }
}
