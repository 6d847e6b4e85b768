/*
 * Loads car bodies, car parts, sprites, skill effects and map segments from asset bundles through
 * AssetBundleManager, storing the car models in inherited fields such as mCarMainBase and the
 * roller, tire, wheel and bumper bases. SetCarBodyAndPartFromAsset picks the machine for the
 * active scene and loads its body. It then hands that machine to SetCarPartFromAsset, which loads
 * only the parts whose master ids in carChange are non-empty. SetPlayMapModelFromAssetBundle has
 * to run before GetMapNodeFromAssetBundle: it instantiates the map under TempSegementList and then
 * repoints TempSegementList at that copy, which is where every later segment lookup searches.
 * Bundle names are a prefix plus an id, such as "machine_" plus machineId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// 从AsseBundle中加载资源文件
    /// </summary>
	public class LoadFromAssetBundle : LoadFromResouce
	{
        /// <summary>
        /// Segment chosen by the latest GetMapNodeFromAssetBundle call; it is reset to null at the
        /// start of each call.
        /// </summary>
        private Transform newMapNode;//地图节点
        /// <summary>
        /// Bonus group looked up under TempSegementList when levelUp or curveIn is set; it is only
        /// read within that same call.
        /// </summary>
        private Transform bonusMapNode;//奖励地图节点
        /// <summary>
        /// Current level number as text, used as the child name of the level group to search.
        /// </summary>
        private string mapLevel = string.Empty;//地图等级

		public LoadFromAssetBundle ()
		{
		}


		/// <summary>
		/// 设置机架和配件
		/// </summary>
		public void SetCarBodyAndPartFromAsset(ActiveLoadedScenes ScensType)
        {
            // Stays null for any scene other than PlayMain, PlayNPC, Home and Garage, and is still
            // passed to SetCarPartFromAsset, whose bumper branch reads its uniqueId outside
            // PlayNPC.
            DeckMachine mainDeckMachine = null;
            if (ScensType == ActiveLoadedScenes.PlayMain || ScensType == ActiveLoadedScenes.PlayNPC)
            {
                string ModelName = "";
                // PlayMain uses the player's machine object directly; PlayNPC builds a new
                // DeckMachine from the NPC machine's uniqueId and machineId, which gives the body
                // lookup below the NPC's machineId.
                if (ScensType == ActiveLoadedScenes.PlayMain)
                    mainDeckMachine = PlayManageSingleton.Instance().playManageModel.carInfoObject.machineObject;
                else mainDeckMachine = new DeckMachine(PlayManageSingleton.Instance().playManageModel.npcInfoObject.machineObject.uniqueId, PlayManageSingleton.Instance().playManageModel.npcInfoObject.machineObject.machineId);

                // Example: machineId 101 gives the bundle name "machine_101".
                ModelName = "machine_" + mainDeckMachine.machineId;
                mCarMainBase = AssetBundleManager.GetAssetCarObject(ModelName);
            }
            else if (ScensType == ActiveLoadedScenes.Home)
            {
                //主场景中一定有主构造
                mainDeckMachine = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.carInfo.deckMachine;
                string ModelName = "machine_" + mainDeckMachine.machineId;
                mCarMainBase = AssetBundleManager.GetAssetCarObject(ModelName);
            }
            else if (ScensType == ActiveLoadedScenes.Garage)
            {
                // In the garage the machine comes from the pending garage change info, and the
                // body is reloaded only when carChange.carMainBase.changeFlag is set; otherwise
                // mCarMainBase keeps its earlier model.
                mainDeckMachine = HomeManageSingleton.Instance().homeCarGarageChangeInfo.deckMachine;
                //改变的情况下加载
                if (carChange.carMainBase.changeFlag)
                {
                    string ModelName = "machine_" + mainDeckMachine.machineId;
                    mCarMainBase = AssetBundleManager.GetAssetCarObject(ModelName);
                }
            }
            //加载配件信息
            SetCarPartFromAsset(ScensType, mainDeckMachine);
        }

        //加载零件信息
        public void SetCarPartFromAsset(ActiveLoadedScenes ScensType, DeckMachine mainDeckMachine)
        {
            // Each part is reloaded only when its master id in carChange is not string.Empty, so
            // an empty id leaves the inherited model as it was; roller, tire and wheel read the
            // "model" asset from bundle "parts_<kind>_<id>".
            string ModelPath = "";
            //判断滚轮是否改变了
            if (carChange.rollerMasterId != string.Empty)
            {
                ModelPath = "parts_roller_" + carChange.rollerMasterId;
                mRollerBase = AssetBundleManager.GetAssetPartObject(ModelPath, "model");
            }
            //判断轮胎是否改变了
			if (carChange.tireMasterId != string.Empty) 
			{
				ModelPath = "parts_tire_" + carChange.tireMasterId;
				mTireBase = AssetBundleManager.GetAssetPartObject(ModelPath, "model");
			}
			if (carChange.wheelMasterId != string.Empty) 
			{
				ModelPath = "parts_wheel_" + carChange.wheelMasterId;
				mWheelBase = AssetBundleManager.GetAssetPartObject(ModelPath, "model");
			}
            //判断保险是否改变了 初始化保险，主构造已获得
			if (carChange.bumperMasterId != string.Empty) 
			{
                // The bumper needs the machine's default part list and bumper position: the NPC
                // machine for PlayNPC, otherwise the home machine list entry whose uniqueId
                // matches mainDeckMachine.
                AllMachine machineObject=null;
                if (ScensType == ActiveLoadedScenes.PlayNPC)
                {
                     machineObject = PlayManageSingleton.Instance().playManageModel.npcInfoObject.machineObject;
                }
                else
                {
					machineObject = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allMachineList.FirstOrDefault(x => x.uniqueId == mainDeckMachine.uniqueId);
                }
				// A bumper that is one of the machine's default parts loads only the rear model;
				// any other bumper is placed by bumperPosition: 0 front, 1 rear, any other value
				// both.
				DeckParts deckParts = machineObject.defaultPartsList.FirstOrDefault(x => x.partsId == carChange.bumperMasterId);

                if (deckParts != null)
                {
                    ModelPath = "parts_bumper_" + carChange.bumperMasterId;
                    mRbumperBase = AssetBundleManager.GetAssetPartObject(ModelPath, "rmodel");
                }
                else
                {
					if (machineObject.bumperPosition == 0)
					{
						ModelPath = "parts_bumper_" + carChange.bumperMasterId;
						mFbumperBase = AssetBundleManager.GetAssetPartObject(ModelPath, "fmodel");
					}
					else if (machineObject.bumperPosition == 1)
					{
						ModelPath = "parts_bumper_" + carChange.bumperMasterId;
						mRbumperBase = AssetBundleManager.GetAssetPartObject(ModelPath, "rmodel");
					}
					else 
					{
						// Example: bumper id 7 on a machine with bumperPosition 2 loads both
						// "fmodel" and "rmodel" from bundle "parts_bumper_7".
						ModelPath = "parts_bumper_" + carChange.bumperMasterId;
						mFbumperBase = AssetBundleManager.GetAssetPartObject(ModelPath, "fmodel");
						mRbumperBase = AssetBundleManager.GetAssetPartObject(ModelPath, "rmodel");
					}
                }
			}
        }

        /// <summary>
        /// 设置模型位置，旋转角度，大小
        /// </summary>
        /// <param name="tempTransform"></param>
        void setTransformInfo(Transform tempTransform)
        {
            // Resets the local transform so the model sits at its parent's origin with the
            // parent's rotation and unit scale.
            tempTransform.localPosition =Vector3.zero;
            tempTransform.localRotation = Quaternion.Euler(Vector3.zero);
            tempTransform.localScale = Vector3.one;
        }

        //加载车这边的图片资源
        public Sprite GetCarSpriteFromAssetBundle(string partID, string spriteName, int type)
        {
            string spriteType = string.Empty;
            Sprite tempObj = new Sprite();

            // type picks the bundle prefix: 1 motor, 2 bumper, 3 roller, 4 bearing, 5 tire, 6
            // wheel, while 0, 7 and 8 use the machine body through the car sprite lookup instead
            // of the parts lookup; example: type 5 with partID "3" looks up spriteName in
            // "parts_tire_3".
            switch(type)
            {
                //电机
                case 1:
                    spriteType = "parts_motor_" + partID;
                    tempObj = AssetBundleManager.GetAssetPartsSprite(spriteType,spriteName);
                    
                    break;
                //保险杠
                case 2:
                    spriteType = "parts_bumper_" + partID;
                    tempObj = AssetBundleManager.GetAssetPartsSprite(spriteType, spriteName);
                    
                    break;
                //滚轮 
                case 3:
                    spriteType = "parts_roller_" + partID;
                    tempObj = AssetBundleManager.GetAssetPartsSprite(spriteType, spriteName);
                    
                    break;
                //轴承
                case 4:
                    spriteType = "parts_bearing_" + partID;
                    tempObj = AssetBundleManager.GetAssetPartsSprite(spriteType, spriteName);
                    
                    break;
                //轮胎
                case 5:
                    spriteType = "parts_tire_" + partID;
                    tempObj = AssetBundleManager.GetAssetPartsSprite(spriteType, spriteName);
                    
                    break;
                //轮毂
                case 6:
                    spriteType = "parts_wheel_" + partID;
                    tempObj = AssetBundleManager.GetAssetPartsSprite(spriteType, spriteName);
                    break;
                case 0://机架
                case 7://机架
                case 8://机架
                    spriteType = "machine_" + partID;
                    tempObj = AssetBundleManager.GetAssetCarSprite(spriteType, spriteName);
                    
                    break;
                // An unknown type logs the error and skips every bundle lookup, leaving spriteType
                // empty for the message below.
                default:
                    Debug.Log("Error: Type error " + type);
                    break;
            }
            // A missing sprite is only logged; the result is still returned to the caller
            // unchanged.
            if (tempObj == null)
            {
                Debug.Log("Error : no part or Machine Sprite : " + spriteType + " / " + spriteName);
            }
            return tempObj;
        }

        //加载车手的图片资源
        public Sprite GetRacerSpriteFromAssetBundle(string RacerId, RacerSpriteType spriteType)
        {
            // Example: RacerId "12" gives the bundle name "Character_12"; spriteType is handed to
            // AssetBundleManager as it is.
            string spriteTypeStr = "Character_" + RacerId;
            Sprite tempObj = new Sprite();

            tempObj = AssetBundleManager.GetAssetRacerSprite(spriteTypeStr, spriteType);
            if (tempObj == null)
            {
                Debug.Log("Error : No Racer sprite:  " + spriteTypeStr);
            }
            return tempObj;
        }
        
        //加载动态地图-背景图文件
        public Sprite GetMapGroundFromAsset(string CouseId, string BackgroundKeyName)
        {
            Sprite tempObj = new Sprite();
            // The bundle name is MapConst.MapCourse plus the current course's keyName from
            // PlayManageSingleton; the CouseId argument is not read here.
            string SpritePath = MapConst.MapCourse + PlayManageSingleton.Instance().courseInfo.keyName;
            tempObj = AssetBundleManager.GetAssetMapBackGround(SpritePath, BackgroundKeyName);
            if (tempObj == null)
            {
                Debug.Log("Error : no Map Ground ");
            }
            return tempObj;
        }
        //加载地图赛道图片
        public Sprite GetMapCourseFromAsset(string CouseId)
        {
            Sprite tempObj = new Sprite();
            // The course sprite key is MapConst.MapCourseSprite followed directly by the course
            // id, with no separator.
            string SpritePath = MapConst.MapCourseSprite + CouseId;
            tempObj = AssetBundleManager.GetAssetSpriteCourseFromKey(SpritePath);
            if (tempObj == null)
            {
                Debug.Log("Error : no Map Ground : " + SpritePath);
            }
            return tempObj;
        }
        //加载事件图标
        public Sprite GetEventSpriteFromAsset(string EventId, string KeyName)
        {
            Sprite tempObj = new Sprite();
            // The bundle name is MapConst.MapEventSprite plus EventId, and KeyName picks the
            // sprite inside it.
            string SpritePath = MapConst.MapEventSprite + EventId;
            tempObj = AssetBundleManager.GetAssetSpriteEventFromKey(SpritePath, KeyName);
            if (tempObj == null)
            {
                Debug.Log("Error : no Map Ground ");
            }
            return tempObj;
        }

        /// <summary>
        /// 加载技能特效
        /// </summary>
        /// <returns>The skill effect from asset.</returns>
        /// <param name="effectName">Effect name.</param>
        /// <param name="type">Type. 0 为游戏场景.</param>
        public GameObject GetSkillEffectFromAsset(string effectName, int type)
        {
            // Type 0 loads from Resources at "Prefabs/GamePlay/Effect/Play/<effectName>"; every
            // other type goes to the effect bundle.
            if (type == 0)
                return Resources.Load(string.Format("Prefabs/GamePlay/Effect/{0}", "Play/" + effectName)) as GameObject;

            return AssetBundleManager.GetAssetEffect(effectName);
        }
        //加载技能图标
        public Sprite GetSkillLogoSpriteFromAsset(string logoName)
        {
            Sprite tempObj = new Sprite();
            tempObj = AssetBundleManager.GetAssetLogoSprite(logoName);
			if (tempObj == null)
			{
				Debug.Log("Error : no logo  : " + logoName);
			}
			return tempObj;
        }
        //加载技能动画
        public RuntimeAnimatorController GetSkillAnimatorFromAsset(string animatorName)
        {
            // The animator controller is fetched from the bundle by name; a miss is logged and
            // null is returned.
            RuntimeAnimatorController tempObj = AssetBundleManager.AssetSkillAnimatorRef(animatorName);
            if (tempObj == null)
            {
                Debug.Log("Error : no Animator  : " + animatorName);
            }
            return tempObj;
        }

        #region 游戏地图
        //加载地图
        public void SetPlayMapModelFromAssetBundle()
        {
            // Terrain names from every distance entry of the current map decide which segments are
            // kept.
            List<string> terrainNameList = new List<string>();
            List<Transform> removeList = new List<Transform>();

            GameObject tempGameObject = AssetBundleManager.GetAssetMapNode();
            // The child group named "9" is never filtered, so all of its segments are kept.
            string eventLevel = "9";
            //得到所有的程序名
            for (int i = 0; i < PlayManageSingleton.Instance().playManageModel.mapInfoObject.distance.Count; i++)
            {
                terrainNameList.AddRange(PlayManageSingleton.Instance().playManageModel.mapInfoObject.distance[i].terrainArray.ToList());
            }

            if (tempGameObject != null)
            {
                // The copy is created at the world origin and parented under TempSegementList,
                // which is then repointed at this copy, so later GetMapNodeFromAssetBundle calls
                // search inside it.
                var mapNode = Instantiate(tempGameObject, Vector3.zero, Quaternion.identity) as GameObject;
                mapNode.name = MapConst.MapNode;
                mapNode.transform.parent = PlayManageSingleton.Instance().TempSegementList;
                PlayManageSingleton.Instance().TempSegementList = PlayManageSingleton.Instance().TempSegementList.FindChild(MapConst.MapNode);

                // Each level group other than "9" drops segments whose name, from the eighth
                // character on, is not in terrainNameList; example: a segment named "abcdefgA2"
                // stays only if "A2" is listed.
                for (int i = 0; i < mapNode.transform.childCount; i++)
                {
                    if (mapNode.transform.GetChild(i).name != eventLevel)
                    {
                        // Matches are collected first and moved afterwards, because reparenting
                        // inside the j loop would shift sibling indices and skip children.
                        removeList.Clear();
                        for (int j = 0; j < mapNode.transform.GetChild(i).childCount; j++)
                        {
                            if (terrainNameList.FirstOrDefault(x => x == mapNode.transform.GetChild(i).GetChild(j).name.Substring(7)) == null)
                            {
                                removeList.Add(mapNode.transform.GetChild(i).GetChild(j));
                            }
                        }
                        for (int k = 0; k < removeList.Count; k++)
                        {
                            removeList[k].parent = PlayManageSingleton.Instance().UnUseMapNode;
                        }
                    }
                }
            }
            // Everything moved under UnUseMapNode is destroyed together with that node, then
            // unreferenced assets are unloaded; this also runs when no bundle map node was found.
            DestroyImmediate(PlayManageSingleton.Instance().UnUseMapNode.gameObject);
            Resources.UnloadUnusedAssets();
            removeList.Clear();
            terrainNameList.Clear();
        }
        //加载地图节点
        public Transform GetMapNodeFromAssetBundle(bool first)
        {
            // Choice order: the level group's first node when first is true, otherwise the end
            // node on goalIn, then a bonus node for levelUp or curveIn, and a random node of the
            // current level when none of these gave a result.
            mapLevel = PlayManageSingleton.Instance().Level.ToString();
            newMapNode = null;

            if (first)
            {
                newMapNode = PlayManageSingleton.Instance().TempSegementList.FindChild(mapLevel + "/" + PlayService.MapNodeFirstConst);
            }
            else if (PlayManageSingleton.Instance().goalIn)
            {
                newMapNode = PlayManageSingleton.Instance().TempSegementList.FindChild(MapConst.MapEndEvent + "/" + PlayService.MapNodeEndConst);
            }
            else if (PlayManageSingleton.Instance().levelUp)
            {
                bonusMapNode = PlayManageSingleton.Instance().TempSegementList.FindChild(MapConst.MapBeginBouns);
                for (int i = 0; i < bonusMapNode.childCount; i++)
                {
                    // The 13th character of a bonus child's name marks its kind: "0" is taken for
                    // levelUp and "1" for curveIn below, and the first match wins.
                    string spiteName = bonusMapNode.GetChild(i).name.Substring(12, 1);
                    if (spiteName == "0")
                    {
                        newMapNode = bonusMapNode.GetChild(i);
                        break;
                    }
                }
            }
            else if (PlayManageSingleton.Instance().curveIn)
            {

                bonusMapNode = PlayManageSingleton.Instance().TempSegementList.FindChild(MapConst.MapBeginBouns);
                for (int i = 0; i < bonusMapNode.childCount; i++)
                {
                    string spiteName = bonusMapNode.GetChild(i).name.Substring(12, 1);
                    if (spiteName == "1")
                    {
                        newMapNode = bonusMapNode.GetChild(i);
                        break;
                    }
                }
            }

            if (newMapNode == null)
            {
                // Random.Range with int bounds excludes the upper bound, so with 4 children under
                // level "3" the index is 0 to 3.
                int count = UnityEngine.Random.Range(0, PlayManageSingleton.Instance().TempSegementList.FindChild(mapLevel).childCount);
                newMapNode = PlayManageSingleton.Instance().TempSegementList.FindChild(mapLevel).GetChild(count);
                // Only this random fallback is deactivated here; nodes found by the earlier
                // branches keep their active state.
                newMapNode.gameObject.SetActive(false);
            }

            // The chosen node is passed with the course keyName and its own name to
            // GetMapNodeItemAndObstacle, and that call's result is what is returned.
            newMapNode = GetMapNodeItemAndObstacle(newMapNode, 
                PlayManageSingleton.Instance().courseInfo.keyName, newMapNode.name);

            return newMapNode;
        }
        #endregion
	}
}
