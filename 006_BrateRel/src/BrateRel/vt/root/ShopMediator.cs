/*
 * Connects the shop screen to the app-wide dispatcher. On LoadHomeShop, it fills the view from the
 * ShopModel in the event and opens the starting tab. It forwards the view's purchase-confirm,
 * back-home, sound and voice events outward. OnRemove takes off each listener that OnRegister
 * adds.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

namespace BrateRel.vt.root
{
    public class ShopMediator : EventMediator
    {
        [Inject]
        public ShopView view { get; set; }

        public override void OnRegister()
        {
            // init creates the view's lists and resolves its UI before a LoadHomeShop event can
            // fill them.
            view.init();

            // 初始化商店界面
            dispatcher.AddListener(ShowCmdMediaEvent.LoadHomeShop, OnShopViewInit);
            // show 商店确认界面
            view.dispatcher.AddListener(ShowViewMediaEvent.PurchaseConfirm, OnPurchaseConfirm);
            // 返回Home界面
            view.dispatcher.AddListener(HomeEvent.HomeBack, OnBackHome);

            view.dispatcher.AddListener("PlaySE", OnPlaySE);
            view.dispatcher.AddListener("PlayVoice", OnPlayVoice);
        }

        public override void OnRemove()
        {
            dispatcher.RemoveListener(ShowCmdMediaEvent.LoadHomeShop, OnShopViewInit);
            view.dispatcher.RemoveListener(ShowViewMediaEvent.PurchaseConfirm, OnPurchaseConfirm);
            view.dispatcher.RemoveListener(HomeEvent.HomeBack, OnBackHome);
            view.dispatcher.RemoveListener("PlaySE", OnPlaySE);
            view.dispatcher.RemoveListener("PlayVoice", OnPlayVoice);
        }

        /// <summary>
        /// 初始化商店界面
        /// </summary>
        /// <param name="evt"></param>
        public void OnShopViewInit(IEvent evt)
        {
            // The event data must be a ShopModel; its three lists replace the view's own.
            ShopModel shopModel = (ShopModel)evt.data;
            view.InitShopViewData(shopModel);

            // 点击不同购买按钮 商店场景根据不同的类型转换，默认是星星
            view.OnFirstChangeScene(HomeManageSingleton.Instance().shopConfirmParam.firstShopChangeType);
        }

        public void OnBackHome()
        {
            // The home objects are shown again before the return is requested, and the dispatched
            // event carries LoadShopScene as its data.
            HomeManageSingleton.Instance().setHomeObjectShow(true);
            dispatcher.Dispatch(HomeSceneEvent.BackHomeScene, HomeSceneEvent.LoadShopScene);
        }

        private void OnPlaySE(IEvent evt)
        {
            dispatcher.Dispatch("PlaySE", evt);
        }

        /// <summary>
        /// The whole incoming event object is forwarded as the payload, the same as in OnPlaySE.
        /// </summary>
        private void OnPlayVoice(IEvent evt)
        {
            dispatcher.Dispatch("PlayVoice", evt);
        }

        /// <summary>
        /// 商店确认界面
        /// </summary>
        public void OnPurchaseConfirm()
        {
            dispatcher.Dispatch(ShowMediaCmdEvent.PurchaseConfirm);
        }
    }
}
