using System;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BrateRel.vt.root
{
	/// <summary>
	/// The car context's view: it finds the race cars under the context root (CarMainView, and
	/// CarMatchView in an NPC race) and sets them up from the car model (the main car also takes
	/// the gear item's time and strength).
	/// </summary>
	public class CarContextViewBase : EventView
	{
		[NonSerialized]
		public CarMainView carMainView;
		[NonSerialized]
		public CarMainView carNPCView;

		/// <summary>
		/// A new race: neither car has stopped yet.
		/// </summary>
		public void InitCarModel(CarModel carModel)
		{
			CarViewBase.NPCCarStop = false;
			CarViewBase.GameState = GameState.None;
			carMainView = FindCar(CarConst.CarMainView);
			carMainView.InitCar(carModel.mainCarParameter, carModel.mainStableInfo, true, (CarContextView)this);
			ItemDetailInfo gear = carModel.itemInfoList.Find(x => x.itemID == ItemConst.SpGearID);
			if (gear != null)
			{
				carMainView.itemParameter.gearEffectCurrentTime = gear.itemDurationTime;
				carMainView.itemParameter.gearEffectCoefficient = gear.itemParameter;
			}
			PlayManageSingleton.Instance().PlayMainCarModelGb = carMainView.gameObject;
		}

		public void InitNPCModel(CarModel carModel)
		{
			carNPCView = FindCar(CarConst.CarNPCView);
			carNPCView.InitCar(carModel.npcCarParameter, carModel.npcStableInfo, false, (CarContextView)this);
			PlayManageSingleton.Instance().PlayNPCCarModelGb = carNPCView.gameObject;
		}

		private CarMainView FindCar(string name)
		{
			return GameObject.Find("CarContextRoot").transform.FindChild(name).GetComponent<CarMainView>();
		}
	}
}
