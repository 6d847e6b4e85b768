/*
 * Builds the CarModel for a run from the play manager's current data. First it loads the player
 * car's parameters, skills and part skills. In EventNPC mode only, it loads the same three sets
 * for the NPC car. Finally it sets the item list and returns the model, which CarStartCommand
 * dispatches.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;

namespace BrateRel.vt.root
{
	public class CarService : ICarService
	{
		public CarService ()
		{
		}

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }
		[Inject]
		public IEventDispatcher dispatcher { get; set; }

		#region ICarService implementation
		public CarModel SetPlayCarInfo ()
		{
			CarModel carModel = new CarModel ();
			var playerInfo = PlayManageSingleton.Instance ().playManageModel;
			var mainCarInfo = playerInfo.carInfoObject;
			// set player info
			carModel.SetCarParameters (mainCarInfo.carParameterObject, true);
			carModel.SetCarSkillInfo (mainCarInfo.skillInfoObject);
			carModel.SetPartSkillInfo (mainCarInfo.partSkillList, true);

			// set npc info
			if (PlayManageSingleton.Instance ().playModelType == PlayModelType.EventNPC) {
				var npcCarInfo = PlayManageSingleton.Instance ().playManageModel.npcInfoObject;
				carModel.SetCarParameters (npcCarInfo.carParameterObject, false);
				carModel.SetNpcCarSkillInfo (npcCarInfo.skillInfoObject);
				carModel.SetPartSkillInfo (npcCarInfo.partSkillList, false);
			}

			// The item list is set after both cars, in every play mode.
			carModel.SetItemInfoList ();

			return carModel;
		}
		#endregion


	}
}
