/*
 * Implements IHomeRankingService with only two properties, the context's root GameObject and an
 * event dispatcher, both set by strange's injector.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
    public class HomeRankingService : IHomeRankingService
    {
        public HomeRankingService()
        {
        }

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView{ get ;set; }

        [Inject]
        public IEventDispatcher dispatcher{ get ;set; }
    }
}
