/*
 * Base class for ShopView and PurchaseConfirmView that gives each an injected event dispatcher;
 * their mediators listen on it for the view's events.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

namespace BrateRel.vt.root
{
    /// <summary>
    /// MVC基类，事件进行分在View中使用在MediationScripts中Mediator中，使其他界面能注入，
    /// 该类的存在基于上诉作用，已下事件该类可以去掉
    /// 
    /// ShopView/PurchaseConfrimView
    /// </summary>
    public class ShowBaseView : View
    {
        [Inject]
        public IEventDispatcher dispatcher { get; set; }
    }
}
