/*
 * Loads the same kinds of assets as the bundle loader, but from Resources, by composing paths
 * under "Prefabs/..." with StringBuilder.AppendFormat, and stores car models in inherited fields
 * such as mCarMainBase and the part bases. SetCarBodyAndPartsFromRes picks the scene's machine,
 * loads its body and passes the machine to SetCarPartsFromRes, which sends each changed part
 * through getCarParts. SetPlayMapModelFromResouce instantiates the course map and repoints
 * TempSegementList at it, so it has to run before GetMapNodeFromResouce picks segments from there.
 * Sprite, effect and animator lookups log a message when nothing is found and return the empty
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace BrateRel.vt.root
{
	public class LoadFromResouce : LoadBase
	{
		/// <summary>
		/// Segment picked by the latest GetMapNodeFromResouce call; this private field is separate
		/// from the same-named field of LoadFromAssetBundle.
		/// </summary>
		private Transform newMapNode;//地图节点

		/// <summary>
		/// Group "0" under TempSegementList, looked up only when levelUp is set.
		/// </summary>
		private Transform bonusMapNode;//奖励地图节点

		public LoadFromResouce()
		{
		}

		/// <summary>
		/// 设置机架和配件
		/// </summary>
		public void SetCarBodyAndPartsFromRes(ActiveLoadedScenes ScensType)
		{
			// Stays null for scenes other than PlayMain, PlayNPC, Home and Garage, and is passed
			// on as it is.
			DeckMachine mainDeckMachine=null;
			StringBuilder tempMainStr = new StringBuilder();
			// PlayMain and PlayNPC both use the player's carInfoObject machine here.
			if (ScensType == ActiveLoadedScenes.PlayMain || ScensType == ActiveLoadedScenes.PlayNPC) {
				mainDeckMachine = PlayManageSingleton.Instance().playManageModel.carInfoObject.machineObject;
				// Example: machineId 101 loads "Prefabs/Car/CarModel/machine_101/model".
				tempMainStr.AppendFormat("Prefabs/Car/CarModel/{0}{1}/{2}","machine_", mainDeckMachine.machineId, "model");
				mCarMainBase = Resources.Load(tempMainStr.ToString()) as GameObject;
			} else if (ScensType == ActiveLoadedScenes.Home) 
			{
				//主场景中一定有主构造
				mainDeckMachine=HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.carInfo.deckMachine;
				tempMainStr.AppendFormat("Prefabs/Car/CarModel/{0}{1}/{2}","machine_", mainDeckMachine.machineId, "model");
				mCarMainBase = Resources.Load(tempMainStr.ToString()) as GameObject;
			} else if (ScensType == ActiveLoadedScenes.Garage) 
			{
				// Garage reloads the body only when carChange.carMainBase.changeFlag is set;
				// otherwise mCarMainBase keeps its earlier model.
				mainDeckMachine=HomeManageSingleton.Instance().homeCarGarageChangeInfo.deckMachine;
				//改变的情况下加载
				if(carChange.carMainBase.changeFlag)
				{
					tempMainStr.AppendFormat("Prefabs/Car/CarModel/{0}{1}/{2}","machine_", mainDeckMachine.machineId, "model");
					mCarMainBase = Resources.Load(tempMainStr.ToString()) as GameObject;
				}	
			}
			SetCarPartsFromRes(ScensType,mainDeckMachine);
		}

		//加载零件信息
		public void SetCarPartsFromRes(ActiveLoadedScenes ScensType,DeckMachine mainDeckMachine)
		{
			//判断滚轮是否改变了
			if (carChange.rollerMasterId != string.Empty) {
				// Only parts with a non-empty master id in carChange are reloaded; the rest keep
				// their current model.
				mRollerBase= getCarParts(carChange.rollerMasterId, CarPartsType.RollerPart);
			}
			//判断轮胎是否改变了
			if (carChange.tireMasterId != string.Empty) {

				mTireBase= getCarParts(carChange.tireMasterId, CarPartsType.TirePart);
			}
			if (carChange.wheelMasterId != string.Empty) {
				mWheelBase= getCarParts(carChange.wheelMasterId, CarPartsType.WheelPart);
			}
			//判断保险是否改变了 初始化保险，主构造已获得
			if (carChange.bumperMasterId != string.Empty) {
				// The machine is looked up in the home machine list by mainDeckMachine.uniqueId
				// whatever the scene, to read its default parts and bumperPosition.
				HomeCarModelInfo tempHomeCarModelInfo = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo;
				AllMachine machineObject =tempHomeCarModelInfo.allMachineList.FirstOrDefault(x => x.uniqueId == mainDeckMachine.uniqueId);
				DeckParts deckParts = machineObject.defaultPartsList.FirstOrDefault (x => x.partsId == carChange.bumperMasterId);

				// A default bumper loads only the rear model; any other bumper goes front for
				// position 0, rear for 1, and both for any other value.
				if (deckParts != null) 
				{
					mRbumperBase = getCarParts(carChange.bumperMasterId, CarPartsType.RearBumperPart);
				}
				else {
					if (machineObject.bumperPosition == 0)
					{
						mFbumperBase = getCarParts(carChange.bumperMasterId, CarPartsType.FrontBumperPart);
					}
					else if (machineObject.bumperPosition == 1)
					{
						mRbumperBase = getCarParts(carChange.bumperMasterId, CarPartsType.RearBumperPart);
					}
					else 
					{	
						mFbumperBase = getCarParts(carChange.bumperMasterId, CarPartsType.FrontBumperPart);
						mRbumperBase = getCarParts(carChange.bumperMasterId, CarPartsType.RearBumperPart);
					}
				}
			}
	
		}

		public GameObject getCarParts(string partID, CarPartsType carPartsType)
		{
			StringBuilder stringBui = new StringBuilder();
			string SpriteType = string.Empty;

			string filePath = string.Empty;

			// Each part type sets the folder, the prefab name and the model file; example:
			// RearBumperPart with id "5" loads
			// "Prefabs/Car/PartsModel/bumper/parts_bumper_5/rmodel", and a type with no case
			// leaves all three empty.
			switch (carPartsType)
			{
			case CarPartsType.FrontBumperPart:
				stringBui.Append("parts_bumper_").Append(partID);
				filePath = "bumper";
				SpriteType = "fmodel";
				break;
			case CarPartsType.RearBumperPart:
				stringBui.Append("parts_bumper_").Append(partID);
				filePath = "bumper";
				SpriteType = "rmodel";
				break;
			case CarPartsType.RollerPart:
				stringBui.Append("parts_roller_").Append(partID);
				filePath = "roller";
				SpriteType = "model";
				break;
			case CarPartsType.TirePart:
				stringBui.Append("parts_tire_").Append(partID);
				filePath = "tire";
				SpriteType = "model";
				break;
			case CarPartsType.WheelPart:
				stringBui.Append("parts_wheel_").Append(partID);
                filePath = "wheel";
				SpriteType = "model";
				break;
			}
            StringBuilder strBuilder = new StringBuilder();
            return Resources.Load(strBuilder.AppendFormat("Prefabs/Car/PartsModel/{0}/{1}/{2}", filePath, stringBui.ToString(), SpriteType).ToString()) as GameObject;
		}


		#region 加载车和车手图片
		/// <summary>
		/// 加载车这边的图片资源
		/// </summary>
		/// <returns>The car sprite from resouce.</returns>
		/// <param name="partID">Part I.</param>
		/// <param name="spriteName">Sprite name.</param>
		/// <param name="type">Type.</param>
		public Sprite GetCarSpriteFromResouce(string partID, string spriteName, int type)
		{
			StringBuilder stringBui = new StringBuilder();
			string SpritePath = string.Empty;
			string prefabName = string.Empty;
			string furName = string.Empty;
			// Types 1 to 6 use the parts path with one folder per kind and "sprite" as the file; 7
			// and 8 use the machine path, whose empty first argument gives
			// "Prefabs/Car/CarModel/machine_<id>/sprite" or ".../logo"; any other type, 0
			// included, leaves the format empty.
			switch (type)
			{
			//电机
			case 1:
				SpritePath = "Prefabs/Car/PartsModel/{0}/{1}/{2}";
				prefabName = "motor";
				stringBui.Append("parts_motor_").Append(partID);
				furName = "sprite";
				break;
			//保险杠
			case 2:
				SpritePath = "Prefabs/Car/PartsModel/{0}/{1}/{2}";
				prefabName = "bumper";
				stringBui.Append("parts_bumper_").Append(partID);
				furName = "sprite";
				break;
			//轴承
			case 4:
				SpritePath = "Prefabs/Car/PartsModel/{0}/{1}/{2}";
				prefabName = "bearing";
				stringBui.Append("parts_bearing_").Append(partID);
				furName = "sprite";
				break;
			//滚轮
			case 3:
				SpritePath = "Prefabs/Car/PartsModel/{0}/{1}/{2}";
				prefabName = "roller";
				stringBui.Append("parts_roller_").Append(partID);
				furName = "sprite";
				break;
			//轮胎
			case 5:
				SpritePath = "Prefabs/Car/PartsModel/{0}/{1}/{2}";
				prefabName = "tire";
				stringBui.Append("parts_tire_").Append(partID);
				furName = "sprite";
				break;
			//轮毂
			case 6:
				SpritePath = "Prefabs/Car/PartsModel/{0}/{1}/{2}";
				prefabName = "wheel";
				stringBui.Append("parts_wheel_").Append(partID);
				furName = "sprite";
				break;
			//机架
			case 7:
				SpritePath = "Prefabs/Car/CarModel/{0}{1}/{2}";
				prefabName = string.Empty; 
				stringBui.Append("machine_").Append(partID);
				furName = "sprite";
				break;
			//机架
			case 8:
				SpritePath = "Prefabs/Car/CarModel/{0}{1}/{2}";
				prefabName = string.Empty; 
				stringBui.Append("machine_").Append(partID);
				furName = "logo";
				break;
			}
			StringBuilder strBuilder = new StringBuilder();
			// Example: type 4 with partID "9" loads
			// "Prefabs/Car/PartsModel/bearing/parts_bearing_9/sprite"; the typeof(Sprite) overload
			// asks Resources only for a Sprite at that path.
			Sprite tempObj = Resources.Load(strBuilder.AppendFormat(SpritePath, prefabName, stringBui.ToString(),furName).ToString(), typeof(Sprite)) as Sprite;
			if (tempObj == null) {
				Debug.Log("Error : No Parts sprite: "+stringBui);
			}
			return tempObj;
		}

        /// <summary>
        /// 加载车手的图片资源
        /// </summary>
        /// <param name="RacerId"></param>
        /// <param name="spriteType"></param>
        /// <returns></returns>
        public Sprite GetRacerSpriteFromResouce(string RacerId, RacerSpriteType spriteType)
        {
            string spriteTypeStr = "";
            StringBuilder StBuilder = new StringBuilder("Character_").Append(RacerId);
            // HomeResultMax reads "homeResult" and PlayGarageMin "playGarage"; other values leave
            // the last segment empty. Example: RacerId "3" with HomeResultMax gives
            // "Prefabs/Car/Character/Character_3/homeResult".
            switch (spriteType)
            {
                case RacerSpriteType.HomeResultMax:
                    spriteTypeStr = "homeResult";
                    break;
                case RacerSpriteType.PlayGarageMin:
                    spriteTypeStr = "playGarage";
                    break;
            }
			Sprite tempObj = Resources.Load(new StringBuilder().AppendFormat("Prefabs/Car/Character/{0}/{1}", StBuilder.ToString(), spriteTypeStr).ToString(), typeof(Sprite)) as Sprite;
			if (tempObj == null) {
				Debug.Log("Error : No Racer sprite:  "+StBuilder.ToString());
			}
			return tempObj;
        }
		#endregion

		#region 设置游戏地图资源


		/// <summary>
		/// 加载地图背景图片.
		/// </summary>
		/// <returns>The map ground from resouce.</returns>
		/// <param name="courseID">Course I.</param>
		/// <param name="BackgroundKeyName">Background key name.</param>
		public Sprite GetMapGroundFromRes(string courseID, string BackgroundKeyName)
		{
			StringBuilder strBuilder = new StringBuilder();
		
			// Example: courseID "2" with key "bg" loads "Prefabs/GameMap/MapNode2/MapGround/bg".
			Sprite tempObj = Resources.Load(strBuilder.AppendFormat("Prefabs/GameMap/MapNode{0}/MapGround/{1}",courseID, BackgroundKeyName).ToString(), typeof(Sprite)) as Sprite;
			//加载图片并判空
			if (tempObj == null) {
				Debug.Log("Error : No Map Ground sprite : "+courseID);
			}
			return tempObj; 
		}

		/// <summary>
		/// 设置赛道用
		/// </summary>
		/// <returns>The map course from resouce.</returns>
		/// <param name="courseID">Course I.</param>
		public Sprite GetMapCourseFromRes(string courseID)
		{
			StringBuilder strBuilder = new StringBuilder();

			// The file inside the course's MapGround folder is named by MapConst.MapCourseSprite
			// itself.
			Sprite tempObj = Resources.Load(strBuilder.AppendFormat("Prefabs/GameMap/MapNode{0}/MapGround/{1}",courseID, MapConst.MapCourseSprite).ToString(), typeof(Sprite)) as Sprite;
			//加载图片并判空
			if (tempObj == null) {
				Debug.Log("Error : No Map Ground sprite : "+courseID);
			}
			return tempObj; 
		}

		/// <summary>
		/// 加载地图事件图片1
		/// </summary>
		/// <returns>The event sprite from resouce.</returns>
		/// <param name="EventId">Event identifier.</param>
		public Sprite GetEventSpriteFromRes(string EventId, string keyName)
		{
			StringBuilder strBuilder = new StringBuilder();
			// MapConst.EventPath serves as the format string, filled with EventId and keyName as
			// its first two arguments.
			Sprite tempObj = Resources.Load(strBuilder.AppendFormat(MapConst.EventPath,EventId, keyName).ToString(), typeof(Sprite)) as Sprite;
			//加载图片并判空
			if (tempObj == null) {
				Debug.Log("Error : No Map Ground sprite : "+EventId);
			}
			return tempObj; 

		}
		#endregion

		#region 加载技能状态

		/// <summary>
		/// 加载技能特效
		/// </summary>
		/// <returns>The skill effect from resouce.</returns>
		/// <param name="effectName">Effect name.</param>
		/// <param name="type">Type.</param>
		public GameObject GetSkillEffectFromRes(string effectName,int type)
		{
			GameObject tempObj = null;
			// Type 0 reads from the game play effect folder under "Play/"; every other type reads
			// from "Prefabs/Car/Effect/".
			if (type==0) {
				tempObj=  Resources.Load(string.Format("Prefabs/GamePlay/Effect/{0}", "Play/" + effectName)) as GameObject;
			} else {
				tempObj = Resources.Load(string.Format("Prefabs/Car/Effect/{0}", effectName)) as GameObject;
			}

			if (tempObj == null)
			{
				Debug.Log("Error : no Effect  : " + effectName);
			}
			return tempObj;
		}

		//加载技能logo
		public Sprite GetSkillLogoSpriteFromRes(string logoName)
		{
			Sprite tempObj = new Sprite ();
			// Logos are read from "Car/Sprite/SkillNames/<logoName>", outside the Prefabs tree.
			tempObj  = Resources.Load<Sprite>(string.Format("Car/Sprite/SkillNames/{0}", logoName));
			if (tempObj == null) {
				Debug.Log("Error : no logo  : " + logoName);
			}
			return tempObj;
		}

		//加载技能animator
		public RuntimeAnimatorController GetSkillAnimatorFromRes(string animatorName)
		{
           // The same Car animator is loaded on every call; animatorName appears only in the error
           // message.
           RuntimeAnimatorController tempObj =  Resources.Load("Prefabs/Car/Animator/Car") as RuntimeAnimatorController;

            if (tempObj == null)
            {
                Debug.Log("Error : no Effect  : " + animatorName);
            }
            return tempObj;
		}
		#endregion

		#region 游戏地图
		/// <summary>
		/// 加载游戏地图里面的内容
		/// </summary>
		public void SetPlayMapModelFromResouce()
		{
            // The course keyName selects which map prefab folder is loaded.
            string mapName = PlayManageSingleton.Instance().courseInfo.keyName;
			List<string> terrainNameList = new List<string> ();
			List<Transform> removeList = new List<Transform> ();
			// The bundle map node is fetched here; the instantiated map is loaded
			// from Resources, so maps are built only when the Resources prefab exists.
			GameObject tempGameObject = AssetBundleManager.GetAssetMapNode();
			for (int i = 0; i < PlayManageSingleton.Instance().playManageModel.mapInfoObject.distance.Count; i++) {
				terrainNameList.AddRange (PlayManageSingleton.Instance ().playManageModel.mapInfoObject.distance [i].terrainArray.ToList ());
			}

			// Path: MapConst.ResourceSpritePath + keyName + "/" + MapConst.MapNode.
			GameObject resObj=Resources.Load(MapConst.ResourceSpritePath + mapName +"/"+ MapConst.MapNode) as GameObject;
			if (resObj != null) {
				// The map is instantiated only when this Resources prefab exists.
                var mapNode = Instantiate(resObj, Vector3.zero, Quaternion.identity) as GameObject;
                mapNode.name = MapConst.MapNode;
                mapNode.transform.parent = PlayManageSingleton.Instance().TempSegementList;
                // TempSegementList is repointed at the new copy, so GetMapNodeFromResouce searches
                // inside it afterwards.
                PlayManageSingleton.Instance().TempSegementList = PlayManageSingleton.Instance().TempSegementList.FindChild(MapConst.MapNode);
				string eventLevel = "9";

				// Groups other than "9" drop segments whose name after the first seven characters
				// is missing from terrainNameList; matches are moved only after the scan so
				// sibling indices stay stable.
				for (int i = 0; i < mapNode.transform.childCount; i++) {
					if (mapNode.transform.GetChild (i).name != eventLevel) {
						removeList.Clear ();
						for (int j = 0; j < mapNode.transform.GetChild (i).childCount; j++) {
							if (terrainNameList.FirstOrDefault (x => x == mapNode.transform.GetChild (i).GetChild (j).name.Substring (7)) == null) {
								removeList.Add (mapNode.transform.GetChild (i).GetChild (j));
							}
						}

						for (int k = 0; k < removeList.Count; k++) {
							removeList [k].parent = PlayManageSingleton.Instance ().UnUseMapNode;
						}
					}
				}
			}			

            // The discarded segments are destroyed with UnUseMapNode and unreferenced assets
            // unloaded, even when no map prefab was found.
            DestroyImmediate(PlayManageSingleton.Instance().UnUseMapNode.gameObject);
            Resources.UnloadUnusedAssets();
			removeList.Clear ();
			terrainNameList.Clear ();
		}

		/// <summary>
		/// 游戏地图节点
		/// </summary>
		/// <returns>The map node from resouce.</returns>
		/// <param name="first">If set to <c>true</c> first.</param>
		public Transform GetMapNodeFromResouce(bool first)
		{
            // Only first and levelUp are handled here: first takes the level group's first node,
            // levelUp a random child of group "0", and otherwise a random node of the current
            // level is taken and deactivated.
            string mapLevel = PlayManageSingleton.Instance().Level.ToString();
            newMapNode = null;
            if (first)
            {
                newMapNode = PlayManageSingleton.Instance().TempSegementList.FindChild(mapLevel + "/" + PlayService.MapNodeFirstConst);
            }
            else if (PlayManageSingleton.Instance().levelUp)
            {
                bonusMapNode = PlayManageSingleton.Instance().TempSegementList.FindChild("0");
                newMapNode = bonusMapNode.GetChild(UnityEngine.Random.Range(0, bonusMapNode.childCount));
            }

            if (newMapNode == null)
            {
                // Random.Range with int bounds excludes the upper bound, so 5 children give an
                // index from 0 to 4.
                int count = UnityEngine.Random.Range(0, PlayManageSingleton.Instance().TempSegementList.FindChild(mapLevel).childCount);
                newMapNode = PlayManageSingleton.Instance().TempSegementList.FindChild(mapLevel).GetChild(count);
                newMapNode.gameObject.SetActive(false);
			} 

            // The picked node goes with the course keyName and its name through
            // GetMapNodeItemAndObstacle, whose result is returned.
            newMapNode = GetMapNodeItemAndObstacle(newMapNode,
                PlayManageSingleton.Instance().courseInfo.keyName, newMapNode.name);

            return newMapNode;
		}
		#endregion
	}
}
