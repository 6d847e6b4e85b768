/*
 * Builds detail models by searching the shared car model data in HomeManageSingleton for a
 * matching unique id.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace BrateRel.vt.root
{
	public class GarageDetailService
	{
		public GarageDetailService() { }


		public GaragePartDetailModel getPartDetailInfo(string detailuuid)
		{
			GaragePartDetailModel model = new GaragePartDetailModel();
			List<AllParts> tempList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList;

			// FirstOrDefault gives null when no part matches, which replaces the record the
			// constructor allocated; UserParts and uniqueId keep their defaults.
			model.detailPart = tempList.FirstOrDefault(x => x.uniqueId == detailuuid);

			return model;
		}

		public GarageMachineDetailModel getMachineDetailInfo(string uuid)
		{
			GarageMachineDetailModel model = new GarageMachineDetailModel();
            
            List<AllMachine> tempList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allMachineList;
            
			// Same lookup over allMachineList; an unknown uuid leaves detailMachine null.
			model.detailMachine = tempList.FirstOrDefault(x => x.uniqueId == uuid);
			
			return model;

		}

	}
}
