/*
 * Connects the campaign view to the rest of the app through strange's event dispatchers.
 * OnRegister initialises the view and subscribes to three sources: the context dispatcher for
 * invitation and serial results, the home service for the initial campaign data, and the view for
 * code submissions and sound requests. Results are passed down to view methods, while view events
 * are re-dispatched on the context dispatcher. OnRemove drops every subscription before clearing
 * the view's references.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

namespace BrateRel.vt.root
{
	public class HomeCampaignMediator : EventMediator
	{
		public HomeCampaignMediator ()
		{
		}

		#region Dependency Injection Binds

		[Inject]
		public HomeCampaignView view{get;set;}
		
		[Inject]
		public IHomeService service{ get ;set; }

		#endregion

		//メディエイターが繋がれたタイミングで呼ばれる処理。
		public override void OnRegister()
		{
			// Set the view up
			view.init();   
			
			//お知らせmodel通知
			dispatcher.AddListener(CampaignEvent.GetInvitation, OnInitCampaignViewData);
			// Both result handlers cast evt.data to a fixed model type, so a payload of any other
			// type throws InvalidCastException.
			dispatcher.AddListener(CampaignEvent.GetCampaignResponse, OnInitSerialViewData);
			
			//Campaign(招待) 初期化
			service.dispatcher.AddListener(HomeInitEvent.HomeCampaignData, OnGetCampaignViewData);
			
			//結果通知
			view.dispatcher.AddListener(CampaignEvent.SendSerialCode, OnGetResultsView);
			view.dispatcher.AddListener(CampaignEvent.SendInvitationCode, OnGetInvitationResultsView);
			
			//SEEvent
			view.dispatcher.AddListener("PlaySE", OnPlaySE);
			view.dispatcher.AddListener("PlayVoice", OnPlayVoice);
		}

		//メディエイターが切られる瞬間に呼ばれる処理。
		public override void OnRemove()
		{
			// Mirrors OnRegister one for one so no handler outlives the mediator; unInit runs last
			// because the handlers use the view's references.
			dispatcher.RemoveListener(CampaignEvent.GetInvitation, OnInitCampaignViewData);
			dispatcher.RemoveListener(CampaignEvent.GetCampaignResponse, OnInitSerialViewData);
			
			service.dispatcher.RemoveListener(HomeInitEvent.HomeCampaignData, OnGetCampaignViewData);
			
			view.dispatcher.RemoveListener(CampaignEvent.SendSerialCode, OnGetResultsView);
			view.dispatcher.RemoveListener(CampaignEvent.SendInvitationCode, OnGetInvitationResultsView);
			view.dispatcher.RemoveListener("PlaySE", OnPlaySE);
			view.dispatcher.RemoveListener("PlayVoice", OnPlayVoice);
			//Viewも不要になるので、破棄しておく処理
			view.unInit();
		}
		
		public void OnGetCampaignViewData(IEvent evt)
		{
			view.InitInvitationData();
		}
		
		/// <summary>
		/// Re-dispatches the whole IEvent, not just its data, so listeners on the context
		/// dispatcher receive the view's event object as the payload.
		/// </summary>
		private void OnPlaySE(IEvent evt)
		{
			//View→Mediator→Root(SE再生)
			dispatcher.Dispatch("PlaySE", evt);
		}
		private void OnPlayVoice(IEvent evt)
		{
			//View→Mediator→Root(Voice再生)
			dispatcher.Dispatch("PlayVoice", evt);
		}
		
		public void OnInitCampaignViewData(IEvent evt)
		{
			CampaignUpdateViewModel notice = (CampaignUpdateViewModel)evt.data;
			Debug.Log("OnInitCampaignViewData" + notice.invitedResultResponse);
			view.InvitationNoticeActive(notice.invitedResultResponse, notice.invitedReceiveResponse);
		}

		public void OnInitSerialViewData(IEvent evt)
		{
			SerialUpdateViewModel notice = (SerialUpdateViewModel)evt.data;
			Debug.Log("OnInitCampaignViewData" + notice.resultResponse);
			view.CampaignNoticeActive(notice.resultResponse);
		}

		/// <summary>
		/// Forwards a submitted serial code event unchanged as ResponseResults;
		/// OnGetInvitationResultsView does the same for invitation codes.
		/// </summary>
		public void OnGetResultsView(IEvent evt)
		{
			dispatcher.Dispatch(CampaignEvent.ResponseResults, evt);
		}
		
		public void OnGetInvitationResultsView(IEvent evt)
		{
			dispatcher.Dispatch(CampaignEvent.ResponseInvitationResults, evt);
		}
		
	}
}
