namespace BrateRel.vt.root
{
	/// <summary>
	/// Campaign keys: the view's serial / invitation code sends, the mediator's requests to the
	/// commands and the commands' replies.
	/// </summary>
	public enum CampaignEvent {
		SendSerialCode,
		SendInvitationCode,
		ResponseResults,
		ResponseInvitationResults,
		GetCampaignResponse,
		GetInvitation
	}
}
