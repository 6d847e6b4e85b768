/*
 * Turns campaign and serial-code server replies from JSON into view models with LitJson; only the
 * campaign reply also updates the shared profile held by HomeManageSingleton.
 */
using LitJson;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

using Telravel;


namespace BrateRel.vt.root
{
public class HomeCampaignService : IHomeCampaignService
{
	[Inject(ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set; }

	[Inject]
	public IEventDispatcher dispatcher { get; set; }

		//招待历史与填写邀请码的返回结果
		public CampaignUpdateViewModel CampaignUpdateJson(string campaignUpdateJson)
		{
			CampaignUpdateViewModel campaignResultInfo = JsonMapper.ToObject<CampaignUpdateViewModel>(campaignUpdateJson);
			// invitedResultResponse is stored in invitationFlag, not in a field of the same name.
			HomeManageSingleton.Instance().homeManageModel.profileInfo.invitationFlag = campaignResultInfo.invitedResultResponse; //邀请他人或者邀请码状态
			HomeManageSingleton.Instance ().homeManageModel.profileInfo.invitedReceiveResponse = campaignResultInfo.invitedReceiveResponse; //被邀请人
			return campaignResultInfo;
		}

		//填写序列码的返回结果
		public SerialUpdateViewModel SerialUpdateJson(string campaignUpdateJson)
		{
			// Nothing shared is written; the parsed model is only returned.
			SerialUpdateViewModel SerialResultInfo = JsonMapper.ToObject<SerialUpdateViewModel>(campaignUpdateJson);
			return SerialResultInfo;
		}
	}
}
