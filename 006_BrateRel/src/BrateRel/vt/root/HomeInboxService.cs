/*
 * Applies the result of claiming inbox presents to the shared state in HomeManageSingleton and
 * gathers the asset bundles the new items need. GetPresentResult starts a fresh AssetBundleModle
 * in a field, copies profile figures and appends new machines and parts to the shared lists. It
 * adds UserMachine and UserParts entries for new ids and fills the bundle lists through
 * getAssetBundleInfo. Because getAssetBundleInfo works on that field, it relies on
 * GetPresentResult having set it, and each GetPresentResult call replaces the previous collection.
 */
using System.Collections.Generic;
using System.Linq;

using LitJson;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

using Telravel;


namespace BrateRel.vt.root
{
	public class HomeInboxService : IHomeInboxService
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		[Inject]
		public IEventDispatcher dispatcher { get; set; }

		/// <summary>
		/// Bundle lists built by the current GetPresentResult call and read by getAssetBundleInfo;
		/// null until the first call.
		/// </summary>
		AssetBundleModle inboxAssetBundleInfo;

		public AssetBundleModle GetPresentResult(PresentUpdateModel presentUpdateModel)
		{
			// A new collection per call means the duplicate checks below only see entries added
			// during this result.
			inboxAssetBundleInfo = new AssetBundleModle ();

            //更新新SPecial记录表数据
            if (presentUpdateModel.starLatestRecord != null)
            {
                // Replaced only when the reply carries a record; a null keeps the previous one.
                HomeManageSingleton.Instance().homeManageModel.starLatestRecord = presentUpdateModel.starLatestRecord;
            }

            //公共数据更新
            HomeManageSingleton.Instance().homeManageModel.profileInfo.userStar = presentUpdateModel.commonProfileInfo.userStar;
			// Gold and vitality, like the star count above, are overwritten from
			// commonProfileInfo, which PresentUpdateModel initializes inline.
			HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold = presentUpdateModel.commonProfileInfo.userGold;
			HomeManageSingleton.Instance().homeManageModel.profileInfo.vitality = presentUpdateModel.commonProfileInfo.vitality;

			if (presentUpdateModel.presentInfo != null)
			{
				// mailCount takes the reply's total present count and is left alone when
				// presentInfo is null.
				HomeManageSingleton.Instance().homeManageModel.profileInfo.mailCount = presentUpdateModel.presentInfo.totalCount;
			}

			//机体数据更新
			//同时进行资源检查
			List<AllMachine> machineList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allMachineList;
			// Both lists are the singleton's own objects, so the Add calls below change shared
			// state directly.
			List<AllParts> partsList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList;

			// Machines are appended even if allMachineList already holds that machineId; only the
			// UserMachine list and the bundle list are deduplicated.
			if (presentUpdateModel.newMachineList.Count > 0)
			{
				for (int i = 0; i < presentUpdateModel.newMachineList.Count; i++)
				{
					AllMachine newMachine = presentUpdateModel.newMachineList[i];
					machineList.Add(newMachine);


					getUserMachineList(newMachine); //资源检查
					// The model bundle and its default parts are queued only for the first machine
					// of a given machineId in this result; for example, two machines with id 5 add
					// one carModelList entry and queue their parts once.
					if (inboxAssetBundleInfo.carModelList.FirstOrDefault(x => x.keyName == newMachine.machineId) == null)
					{
						inboxAssetBundleInfo.carModelList.Add(new bundleInfo(newMachine.machineId, BundleBaseService.DefaultVersion));
						foreach (DeckParts defaultParts in newMachine.defaultPartsList) {
							getAssetBundleInfo(defaultParts.type,defaultParts.partsId);
						}
					}
				}
			}

			//零件信息获取
			if (presentUpdateModel.newPartsList != null)
			{
				// A null newPartsList skips this loop.
				for (int i = 0; i < presentUpdateModel.newPartsList.Count; i++)
				{
					AllParts newParts = presentUpdateModel.newPartsList[i];
					partsList.Add(newParts);


					getUserPartList(newParts); //资源检查
					// Each part is queued on its own, even if it also came in as a machine's
					// default part; getAssetBundleInfo drops ids already in that type's list.
					getAssetBundleInfo(newParts.type,newParts.partsId);
				}
			}
			return inboxAssetBundleInfo;
		}

		/// <summary>
		/// Queues a part bundle by type and id into inboxAssetBundleInfo. A partsId of "0" is
		/// ignored, a type outside the six cases adds nothing, and an id already in that type's
		/// list is not added again. keyString only signals that an add is due, because the stored
		/// bundleInfo uses the bare partsId. Example: type Tire with id "12" sets keyString to
		/// "parts_tire_12" and adds bundleInfo("12", DefaultVersion) to carPartsTireList; a second
		/// call with "12" finds it and leaves keyString empty.
		/// </summary>
		public void getAssetBundleInfo(int partType,string partsId){
			string keyString=string.Empty;

			if (partsId != "0") {
				switch (partType) {
				case (int)PartType.bumper:
					if (inboxAssetBundleInfo.carPartsBumperList.FirstOrDefault (x => x.keyName == partsId) == null) {
						keyString = "parts_bumper_" + partsId;
					}
					break;
				case (int)PartType.Roller:
					if (inboxAssetBundleInfo.carPartsRollerList.FirstOrDefault (x => x.keyName == partsId) == null) {
						keyString = "parts_roller_" + partsId;
					}
					break;
				case (int)PartType.Tire:
					if (inboxAssetBundleInfo.carPartsTireList.FirstOrDefault (x => x.keyName == partsId) == null) {
						keyString = "parts_tire_" + partsId;
					}
					break;
				case (int)PartType.Wheel:
					if (inboxAssetBundleInfo.carPartsWheelList.FirstOrDefault (x => x.keyName == partsId) == null) {
						keyString = "parts_wheel_" + partsId;
					}
					break;
				case (int)PartType.Bearing:
					if (inboxAssetBundleInfo.carPartsBearingList.FirstOrDefault (x => x.keyName == partsId) == null) {
                        keyString = "parts_bearing_" + partsId;
					}
					break;
				case (int)PartType.Motor:
					if (inboxAssetBundleInfo.carPartsMotorList.FirstOrDefault (x => x.keyName == partsId) == null) {
						keyString = "parts_motor_" + partsId;
					}
					break;
				}

				// The second switch repeats the type choice so the add happens only after the
				// duplicate check above has passed.
				if (keyString != string.Empty) {
					bundleInfo temp = new bundleInfo (partsId, BundleBaseService.DefaultVersion);
					switch (partType) {
					case (int)PartType.bumper:
						inboxAssetBundleInfo.carPartsBumperList.Add (temp);
						break;
					case (int)PartType.Roller:
						inboxAssetBundleInfo.carPartsRollerList.Add (temp);
						break;
					case (int)PartType.Tire:
						inboxAssetBundleInfo.carPartsTireList.Add (temp);
						break;
					case (int)PartType.Wheel:
						inboxAssetBundleInfo.carPartsWheelList.Add (temp);
						break;
					case (int)PartType.Bearing:
						inboxAssetBundleInfo.carPartsBearingList.Add (temp);
						break;
					case (int)PartType.Motor:
						inboxAssetBundleInfo.carPartsMotorList.Add (temp);
						break;
					}
				}
			}
		}

		//初始化机体（如果没有此机体）
		private void getUserMachineList(AllMachine getMachine)
		{
			// Looks up by machineId only, so any owned entry with that id blocks a new one.
			UserMachine isMachienI = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.userMachineList.FirstOrDefault(x => x.machineId == getMachine.machineId);
			if (isMachienI == null)
			{
				// UserMachine has no level, exp, price or uniqueId, so every copy of one machine
				// shares this single entry; the stats, texts and racer fields are copied across.
				UserMachine userMachine = new UserMachine();
				userMachine.accelerate = getMachine.accelerate;
				userMachine.machineId = getMachine.machineId;
				userMachine.name = getMachine.name;
				userMachine.machineSkillName = getMachine.machineSkillName;
				userMachine.machineSkillTime = getMachine.machineSkillTime;
				userMachine.rarity = getMachine.rarity;
				userMachine.description = getMachine.description;
				userMachine.maxSpeed = getMachine.maxSpeed;
				userMachine.weight = getMachine.weight;
				userMachine.accelerate = getMachine.accelerate;
				userMachine.batteryFuel = getMachine.batteryFuel;
				userMachine.maxTapSpeed = getMachine.maxTapSpeed;
				userMachine.maxTapAccelerate = getMachine.maxTapAccelerate;
				userMachine.cornering = getMachine.cornering;
				userMachine.cvMaxSpeed = getMachine.cvMaxSpeed; ;
				userMachine.cvWeight = getMachine.cvWeight;
				userMachine.cvAccelerate = getMachine.cvAccelerate;
				userMachine.cvBatteryFuel = getMachine.cvBatteryFuel;
				userMachine.cvMaxTapSpeed = getMachine.cvMaxTapSpeed;
				userMachine.cvMaxTapAccelerate = getMachine.cvMaxTapAccelerate; ;
				userMachine.cvCornering = getMachine.cvCornering;
				userMachine.racerId = getMachine.racerId;
				userMachine.racerName = getMachine.racerName;
				HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.userMachineList.Add(userMachine);
			}
		}

		//初始化部品(如果没有此部品）
		private void getUserPartList(AllParts getparts)
		{
			// Same pattern as for machines, keyed by partsId: the first part with an id creates
			// the entry and later ones add nothing.
			UserParts isUserPartsI = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.userPartsList.FirstOrDefault(x => x.partsId == getparts.partsId);
			if (isUserPartsI == null)
			{
				UserParts userParts = new UserParts();
				userParts.partsId = getparts.partsId;
				userParts.type = getparts.type;
				userParts.name = getparts.name;
				userParts.rarity = getparts.rarity;
				userParts.description = getparts.description;
				userParts.maxSpeed = getparts.maxSpeed;
				userParts.weight = getparts.weight;
				userParts.accelerate = getparts.accelerate;
				userParts.batteryFuel = getparts.batteryFuel;
				userParts.maxTapSpeed = getparts.maxTapSpeed;
				userParts.maxTapAccelerate = getparts.maxTapAccelerate;
				userParts.cornering = getparts.cornering;
				userParts.cvMaxSpeed = getparts.cvMaxSpeed;
				userParts.cvWeight = getparts.cvWeight;
				userParts.cvAccelerate = getparts.cvAccelerate;
				userParts.cvBatteryFuel = getparts.cvBatteryFuel;
				userParts.cvMaxTapSpeed = getparts.cvMaxTapSpeed;
				userParts.cvMaxTapAccelerate = getparts.cvMaxTapAccelerate;
				userParts.cvCornering = getparts.cvCornering;
				HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.userPartsList.Add(userParts);
			}
		}
	}
}
