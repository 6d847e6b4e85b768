/*
 * Detail-screen models for one part and for one machine. Each carries the screen it was opened
 * from, the master record, the owned record and a unique id. Constructors allocate both records,
 * and GarageDetailService replaces the master record with a lookup that may be null.
 */
using UnityEngine;


namespace BrateRel.vt.root
{
	public class GaragePartDetailModel
	{
		public GarageDetailType FromPartType;
		public AllParts detailPart;
		public UserParts UserParts;
		public string uniqueId = string.Empty;

		public GaragePartDetailModel()
		{
			detailPart = new AllParts();
			UserParts = new UserParts();
		}
	}

	public class GarageMachineDetailModel
	{
		public GarageDetailType FromMachieType;
		public AllMachine detailMachine;
		public UserMachine userMachine;
		public string uniqueId = string.Empty;

		public GarageMachineDetailModel()
		{
			detailMachine = new AllMachine();
			userMachine = new UserMachine();
		}
	}
}
