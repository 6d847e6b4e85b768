/*
 * Two small response shapes holding integer result codes for campaign invitation and serial
 * updates.
 */
using UnityEngine;

namespace BrateRel.vt.root
{
	public class CampaignUpdateViewModel
	{
		public int invitedResultResponse;
		public int invitedReceiveResponse;
	};

	public class SerialUpdateViewModel
	{
		public int resultResponse;
	};
}
