/*
 * Mediates the ranking view. OnRegister initialises the view and listens for ranking data from the
 * service and for sound requests from the view. OnRemove removes those listeners before calling
 * unInit. Incoming data is stored in the static allRankingInfo before drawing, so the view can
 * redraw it later.
 */
using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
	public class HomeRankingMediator : EventMediator   
	{
        
        [Inject]
        public HomeRankingView view { get; set; }

        [Inject]
        public IHomeRankingService service { get;  set; }

        public override void OnRegister()
        {
            view.init ();
          
            service.dispatcher.AddListener(HomeRankingEvent.HomeRanking, OnInitRankingViewData);
            view.dispatcher.AddListener(SoundEvent.PlaySE, OnPlaySE);
            view.dispatcher.AddListener(SoundEvent.PlayVoice, OnPlayVoice);
        }

        public override void OnRemove()
        {
            service.dispatcher.RemoveListener(HomeRankingEvent.HomeRanking, OnInitRankingViewData);
            view.dispatcher.RemoveListener(SoundEvent.PlaySE, OnPlaySE);
            view.dispatcher.RemoveListener(SoundEvent.PlayVoice, OnPlayVoice);
            view.unInit();
        }

        public void OnInitRankingViewData(IEvent evt)
        {
            // The payload must be an AllRankingInfo, and the cast throws on anything else.
            HomeRankingView.allRankingInfo = (AllRankingInfo)evt.data;
            view.InitRankingViewData(HomeRankingView.allRankingInfo);
        }


        private void OnPlaySE(IEvent evt)
        {
            dispatcher.Dispatch(SoundEvent.PlaySE, evt);
        }

        private void OnPlayVoice(IEvent evt)
        {
            dispatcher.Dispatch(SoundEvent.PlayVoice, evt);
        }
    }
}
