/*
 * Wraps the HomeCarModelInfo held by HomeManageSingleton in a new GarageModel and returns it.
 */
using UnityEngine;

namespace BrateRel.vt.root
{
	public class GarageService
	{
		public GarageService() { }

        public GarageModel GarageDefaultPartList()
		{
			GarageModel model = new GarageModel();

			HomeCarModelInfo tempHomeCarModelInfo = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo;
			model.carModelInfo = tempHomeCarModelInfo;//車の情報

			return model;
		}
	}
}
