/*
 * Connects the purchase confirmation window to the app-wide dispatcher. When PurchaseConfirm
 * arrives, it opens the window with the event's data. It forwards the view's shop, buy-result,
 * sound and voice events outward and passes buy failures back to the view. OnRemove takes off
 * every listener that OnRegister adds, so the two lists must stay in step.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

namespace BrateRel.vt.root
{
    public class PurchaseConfirmMediator : EventMediator
    {
        [Inject]
        public PurchaseConfirmView view { get; set; }

        public override void OnRegister()
        {

            // init runs before any listener is added, so the view's text and button references
            // exist before an event can reach InitPurchaseConfirmViewData.
            view.init();
            // 买铜牌确认窗口
            dispatcher.AddListener(ShowCmdMediaEvent.PurchaseConfirm, OnPurchaseConfirm);
            // 给View添加监听
            view.dispatcher.AddListener("LoadHomeShop", OnShopSart);
            view.dispatcher.AddListener(ShowViewMediaEvent.BuyResultView, OnBuyResultView);
            view.dispatcher.AddListener("PlaySE", OnPlaySE);
            view.dispatcher.AddListener("PlayVoice", OnPlayVoice);

            dispatcher.AddListener("Error_buyFailed", OnBuyFailed);
        }

        public override void OnRemove()
        {
            dispatcher.RemoveListener(ShowCmdMediaEvent.PurchaseConfirm, OnPurchaseConfirm);
            view.dispatcher.RemoveListener("LoadHomeShop", OnShopSart);
            view.dispatcher.RemoveListener(ShowViewMediaEvent.BuyResultView, OnBuyResultView);
            view.dispatcher.RemoveListener("PlaySE", OnPlaySE);
            view.dispatcher.RemoveListener("PlayVoice", OnPlayVoice);
            dispatcher.RemoveListener("Error_buyFailed", OnBuyFailed);
        }

        public void OnShopSart()
        {
            dispatcher.Dispatch(HomeSceneEvent.LoadShopScene);
        }

        public void OnBuyResultView()
        {
            dispatcher.Dispatch(ShowMediaCmdEvent.BuyResultView);
        }

        public void OnPurchaseConfirm(IEvent evt)
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            // The event data must be a ShopConfirmParams; any other type throws an invalid cast
            // here.
            view.InitPurchaseConfirmViewData((ShopConfirmParams)evt.data);
        }

        public void OnBuyFailed()
        {
            view.OnBuyFailed();
        }
  
        private void OnPlaySE(IEvent evt)
        {
            // The whole incoming event object, not just its data, is passed on as the payload.
            dispatcher.Dispatch("PlaySE", evt);
        }

        private void OnPlayVoice(IEvent evt)
        {
            dispatcher.Dispatch("PlayVoice", evt);
        }
    }
}
