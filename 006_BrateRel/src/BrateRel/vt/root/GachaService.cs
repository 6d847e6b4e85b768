/*
 * Merges a gacha result into the cached home model and builds the asset bundle list for newly
 * drawn items. getGachaResult adds the star record, appends every drawn machine and part to the
 * all-item lists, and adds a user entry for ids the player does not yet own. It also fills a fresh
 * AssetBundleModle kept in a field. GetAssetBundleInfo reads and writes that field, so it depends
 * on getGachaResult having created it first. BuyGachaCommand passes the returned model to the
 * bundle downloader.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

using LitJson;

namespace BrateRel.vt.root
{
	public class GachaService : IGachaService
	{
		/// <summary>
		/// Replaced on each getGachaResult call and shared with GetAssetBundleInfo while that call
		/// runs.
		/// </summary>
		private AssetBundleModle gachaAssetBundleInfo;
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }
		
		[Inject]
		public IEventDispatcher dispatcher	{ get; set;	}


		public GachaService(){
		}

		public AssetBundleModle getGachaResult(GachaResultModel gachaResult){
			List<AllMachine> machineList=HomeManageSingleton.Instance ().homeManageModel.homeCarModelInfo.allMachineList;
			List<AllParts> partlist = HomeManageSingleton.Instance ().homeManageModel.homeCarModelInfo.allPartsList;

			gachaAssetBundleInfo = new AssetBundleModle ();
			// The stored star record is overwritten only when the result carries one.
			if(gachaResult.starLatestRecord!=null)
				HomeManageSingleton.Instance().homeManageModel.starLatestRecord = gachaResult.starLatestRecord;

			if(gachaResult.gachaMachineList!=null)
				for (int i = 0; i < gachaResult.gachaMachineList.Count; i++) {
				AllMachine newMachine = gachaResult.gachaMachineList [i];
				// Each drawn machine is appended, so drawing the same machine twice gives two
				// allMachineList entries. getUserMachineList still adds at most one user entry per
				// machineId.
				machineList.Add (newMachine);
				getUserMachineList (newMachine);
				// A machine's bundle and its default parts are queued only on the machine's first
				// appearance in this result. For example, two copies of one machineId give a
				// single carModelList entry.
				if (gachaAssetBundleInfo.carModelList.FirstOrDefault(x =>x.keyName==newMachine.machineId)==null) {
					gachaAssetBundleInfo.carModelList.Add (new bundleInfo (newMachine.machineId, BundleBaseService.DefaultVersion));
					foreach (DeckParts parts in newMachine.defaultPartsList) {
						GetAssetBundleInfo (parts.type, parts.partsId);
					}
				}
			}
			if(gachaResult.gachaPartsList!=null)
				for (int i = 0; i < gachaResult.gachaPartsList.Count; i++) {
				AllParts newParts = gachaResult.gachaPartsList [i];
				partlist.Add (newParts);
				getUserPartList(newParts);
				// Parts are appended to allPartsList every time. Their bundle entry depends on
				// GetAssetBundleInfo's duplicate check.
				GetAssetBundleInfo (newParts.type, newParts.partsId);
			}
			return gachaAssetBundleInfo;
		}

		public void GetAssetBundleInfo(int type, string partsId){
			string keyname = string.Empty;
			// A partsId of "0" is skipped entirely. The type picks a list: 1 motor, 2 bumper, 3
			// roller, 4 bearing, 5 tire, 6 wheel. Any other type leaves keyname empty, so nothing
			// is added. keyname serves only as a flag and a log value. Bundle entries are keyed by
			// the bare partsId, which is what the duplicate check compares.
			if (partsId != "0") {
				switch (type) {
				case 2:
					if (gachaAssetBundleInfo.carPartsBumperList.FirstOrDefault(x =>x.keyName==partsId)==null) {
						keyname = "parts_bumper_" + partsId;
					}
					break;
				case 3:
					if (gachaAssetBundleInfo.carPartsRollerList.FirstOrDefault(x =>x.keyName==partsId)==null) {
						keyname = "parts_roller_" + partsId;
					}
					break;
				case 5:
					if (gachaAssetBundleInfo.carPartsTireList.FirstOrDefault(x =>x.keyName==partsId)==null) {
						keyname = "parts_tire_" + partsId;
					}
					break;
				case 6:
					if (gachaAssetBundleInfo.carPartsWheelList.FirstOrDefault(x =>x.keyName==partsId)==null) {
						keyname = "parts_wheel_" + partsId;
					}
					break;
				case 4:
					if (gachaAssetBundleInfo.carPartsBearingList.FirstOrDefault(x =>x.keyName==partsId)==null) {
						keyname = "parts_bearing_" + partsId;
					}
					break;
				case 1:
                        if (gachaAssetBundleInfo.carPartsMotorList.FirstOrDefault(x => x.keyName == partsId) == null)
                        {
						keyname = "parts_motor_" + partsId;
					}
					break;
				}
				Debug.Log ("KeyName " + keyname+" type "+type);
				if (keyname != string.Empty) {
					// For example, type 5 with partsId "12" sets keyname "parts_tire_12" and adds
					// bundleInfo("12") to the tire list. A second call with the same values finds
					// it and adds nothing.
					var newBundleInfo=new bundleInfo (partsId, BundleBaseService.DefaultVersion);
					switch (type) {
					case 2:
						gachaAssetBundleInfo.carPartsBumperList.Add (newBundleInfo);
						break;
					case 3:
						gachaAssetBundleInfo.carPartsRollerList.Add (newBundleInfo);
						break;
					case 5:
						gachaAssetBundleInfo.carPartsTireList.Add (newBundleInfo);
						break;
					case 6:
						gachaAssetBundleInfo.carPartsWheelList.Add (newBundleInfo);
						break;
					case 4:
						gachaAssetBundleInfo.carPartsBearingList.Add (newBundleInfo);
						break;
					case 1:
						gachaAssetBundleInfo.carPartsMotorList.Add (newBundleInfo);
						break;
					}
				}
			}
		}

		private void getUserMachineList(AllMachine getMachine){
			// Matches on machineId. Only when no owned entry exists is a new UserMachine built,
			// copying the stats, racer fields and text fields from the drawn machine.
			UserMachine checkMachine = HomeManageSingleton.Instance ().homeManageModel.homeCarModelInfo.userMachineList.FirstOrDefault (x => x.machineId == getMachine.machineId);
			if (checkMachine == null) {
				UserMachine tempMachine=new UserMachine();
				tempMachine.accelerate=getMachine.accelerate;
				tempMachine.machineId=getMachine.machineId;
				tempMachine.name=getMachine.name;
				tempMachine.machineSkillName=getMachine.machineSkillName;
				tempMachine.machineSkillTime=getMachine.machineSkillTime;
				tempMachine.rarity=getMachine.rarity;
				tempMachine.description=getMachine.description;
				tempMachine.maxSpeed=getMachine.maxSpeed;
				tempMachine.weight=getMachine.weight;
				tempMachine.accelerate=getMachine.accelerate;
				tempMachine.batteryFuel=getMachine.batteryFuel;
				tempMachine.maxTapSpeed=getMachine.maxTapSpeed;
				tempMachine.maxTapAccelerate=getMachine.maxTapAccelerate;
				tempMachine.cornering=getMachine.cornering;
				tempMachine.cvMaxSpeed=getMachine.cvMaxSpeed;
				tempMachine.cvWeight =getMachine.cvWeight;
				tempMachine.cvAccelerate=getMachine.cvAccelerate;
				tempMachine.cvBatteryFuel=getMachine.cvBatteryFuel;
				tempMachine.cvMaxTapSpeed=getMachine.cvMaxTapSpeed;
				tempMachine.cvMaxTapAccelerate=getMachine.cvMaxTapAccelerate;
				tempMachine.cvCornering=getMachine.cvCornering;
				tempMachine.racerId=getMachine.racerId;
				tempMachine.racerName=getMachine.racerName;
				HomeManageSingleton.Instance ().homeManageModel.homeCarModelInfo.userMachineList.Add (tempMachine);
			}

		}

		private void getUserPartList(AllParts getparts){
			// Same as for machines, keyed by partsId, and copying the parts stats into a new
			// UserParts.
			UserParts checkparts=HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.userPartsList.FirstOrDefault(x =>x.partsId==getparts.partsId);
			if (checkparts == null) {
				UserParts tempMachine = new UserParts ();
				tempMachine.partsId = getparts.partsId;
				tempMachine.type = getparts.type;
				tempMachine.name = getparts.name;
				tempMachine.rarity = getparts.rarity;
				tempMachine.description = getparts.description;
				tempMachine.maxSpeed = getparts.maxSpeed;
				tempMachine.weight = getparts.weight;
				tempMachine.accelerate = getparts.accelerate;
				tempMachine.batteryFuel = getparts.batteryFuel;
				tempMachine.maxTapSpeed = getparts.maxTapSpeed;
				tempMachine.maxTapAccelerate = getparts.maxTapAccelerate;
				tempMachine.cornering = getparts.cornering;
				tempMachine.cvMaxSpeed = getparts.cvMaxSpeed;
				tempMachine.cvWeight = getparts.cvWeight;
				tempMachine.cvAccelerate = getparts.cvAccelerate;
				tempMachine.cvBatteryFuel = getparts.cvBatteryFuel;
				tempMachine.cvMaxTapSpeed = getparts.cvMaxTapSpeed;
				tempMachine.cvMaxTapAccelerate = getparts.cvMaxTapAccelerate;
				tempMachine.cvCornering = getparts.cvCornering;
				HomeManageSingleton.Instance ().homeManageModel.homeCarModelInfo.userPartsList.Add (tempMachine);
			}

		}
	
	}
}
