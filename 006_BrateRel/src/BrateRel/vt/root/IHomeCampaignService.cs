/*
 * Builds campaign and serial update view models from JSON strings, beside a settable dispatcher.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using Telravel.Http;


namespace BrateRel.vt.root
{
	public interface IHomeCampaignService
	{
		IEventDispatcher dispatcher {get; set;}
        CampaignUpdateViewModel CampaignUpdateJson(string campaignUpdateJson);
        SerialUpdateViewModel SerialUpdateJson(string campaignUpdateJson);
	}
}
