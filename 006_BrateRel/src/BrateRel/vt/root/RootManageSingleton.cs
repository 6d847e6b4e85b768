using System.Collections.Generic;
using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Game-wide state kept with the Root object: the start-up asset info from the server and the
    /// download flags. It also hosts coroutines for commands and services, which have no
    /// MonoBehaviour of their own.
    /// </summary>
    public class RootManageSingleton : MonoBehaviour
    {
        private static RootManageSingleton instance;

        public AssetBundleModle AssetBunleAllInfo = new AssetBundleModle();

        /// <summary>
        /// True once every asset bundle of the user has been downloaded.
        /// </summary>
        public bool AllAssetLoaded;

        /// <summary>
        /// True when the bundles must be downloaded again, not taken from the cache.
        /// </summary>
        public bool AssetReloadCheck;

        /// <summary>
        /// The component sits on the Root object of the scene; without one it is added there, or to
        /// a new object when no Root exists yet.
        /// </summary>
        public static RootManageSingleton Instance()
        {
            if (instance == null)
            {
                instance = (RootManageSingleton)FindObjectOfType(typeof(RootManageSingleton));
            }
            if (instance == null)
            {
                Root root = (Root)FindObjectOfType(typeof(Root));
                GameObject host = root != null ? root.gameObject : new GameObject("RootManageSingleton");
                instance = host.AddComponent<RootManageSingleton>();
            }
            return instance;
        }

        /// <summary>
        /// Back at the title: the server data of the last run is dropped, so home and play start
        /// again from what the server sends.
        /// </summary>
        public void initRootSingleton()
        {
            AssetBunleAllInfo = new AssetBundleModle();
            AllAssetLoaded = false;
            AssetReloadCheck = false;
            HomeManageSingleton.Instance().Reset();
            PlayManageSingleton.Instance().Reset();
        }

        /// <summary>
        /// A machine's or part's sprite from its downloaded bundle (bundles are kept by the master
        /// id; type is the PartType number, 7 machine, 8 logo); null before the bundle is loaded.
        /// </summary>
        public Sprite GetCarSprite(string masterId, string spriteName, int type = 7)
        {
            AssetBundle bundle;
            if (AssetBundleManager.CarSpriteAssetBundles.TryGetValue(masterId, out bundle)
                || AssetBundleManager.AllDictCarAssetBundles.TryGetValue(masterId, out bundle))
            {
                return bundle.LoadAsset<Sprite>(spriteName);
            }
            Debug.Log("No sprite bundle for " + (PartType)type + " " + masterId);
            return null;
        }

        /// <summary>
        /// The user's machine by unique id, or the deck machine for null; null when not owned.
        /// </summary>
        public AllMachine getDeckMachineInfo(string uniqueId)
        {
            HomeCarModelInfo cars = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo;
            if (cars == null || cars.allMachineList == null)
            {
                return null;
            }
            string id = uniqueId ?? cars.carInfo.deckMachine.uniqueId;
            return cars.allMachineList.Find(x => x.uniqueId == id);
        }

        /// <summary>
        /// A machine's parameters with its deck parts (partsList, or the home deck's for null)
        /// added to them, each at its level (field + cv x level, as the garage shows it).
        /// </summary>
        public CarPropertyInfo getCarPropertyInfo(string machineUniqueId, List<DeckParts> partsList)
        {
            AllMachine machine = getDeckMachineInfo(machineUniqueId);
            if (machine == null)
            {
                return null;
            }
            CarPropertyInfo info = new CarPropertyInfo
            {
                maxSpeed = machine.maxSpeed + machine.cvMaxSpeed * machine.level,
                weight = machine.weight + machine.cvWeight * machine.level,
                accelerate = machine.accelerate + machine.cvAccelerate * machine.level,
                batteryFuel = machine.batteryFuel + machine.cvBatteryFuel * machine.level,
                maxTapSpeed = machine.maxTapSpeed + machine.cvMaxTapSpeed * machine.level,
                maxTapAccelerate = machine.maxTapAccelerate + machine.cvMaxTapAccelerate * machine.level,
                cornering = machine.cornering + machine.cvCornering * machine.level
            };
            HomeCarModelInfo cars = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo;
            List<DeckParts> deck = partsList ?? cars.carInfo.deckPartsList;
            foreach (DeckParts deckPart in deck ?? new List<DeckParts>())
            {
                AllParts part = cars.allPartsList == null ? null : cars.allPartsList.Find(x => x.uniqueId == deckPart.uniqueId);
                if (part != null)
                {
                    info.maxSpeed += part.maxSpeed + part.cvMaxSpeed * part.level;
                    info.weight += part.weight + part.cvWeight * part.level;
                    info.accelerate += part.accelerate + part.cvAccelerate * part.level;
                    info.batteryFuel += part.batteryFuel + part.cvBatteryFuel * part.level;
                    info.maxTapSpeed += part.maxTapSpeed + part.cvMaxTapSpeed * part.level;
                    info.maxTapAccelerate += part.maxTapAccelerate + part.cvMaxTapAccelerate * part.level;
                    info.cornering += part.cornering + part.cvCornering * part.level;
                }
            }
            return info;
        }

        /// <summary>
        /// Puts the deck machine's model under parent (the car stand of home or garage); the home's
        /// model is kept as HomeManageSingleton.HomeCarModelGb. The model's art comes from the
        /// machine's bundle; here it is a placeholder named after the machine.
        /// </summary>
        public GameObject SetCarModel(Transform parent, ActiveLoadedScenes scene)
        {
            AllMachine machine = getDeckMachineInfo(null);
            GameObject model = HomeManageSingleton.Instance().HomeCarModelGb;
            if (model == null)
            {
                model = new GameObject(machine == null ? "CarModel" : machine.machineId);
                model.transform.SetParent(parent, false);
            }
            if (scene == ActiveLoadedScenes.Home)
            {
                HomeManageSingleton.Instance().HomeCarModelGb = model;
            }
            return model;
        }

        /// <summary>
        /// A racer's picture (size by type) from the racer bundles; null before they are loaded.
        /// </summary>
        public Sprite GetRacerSprite(string racerId, RacerSpriteType type)
        {
            AssetBundle bundle;
            if (racerId != null && AssetBundleManager.AllDictCharaAssetBundles.TryGetValue(racerId, out bundle))
            {
                return bundle.LoadAsset<Sprite>(type.ToString());
            }
            return null;
        }

        /// <summary>
        /// A machine's sprite of a kind and finish (the logo) from its bundle; null when missing.
        /// </summary>
        public Sprite GetCarSprite(string machineId, CarSpriteType type, CarEffect effect)
        {
            return GetCarSprite(machineId, type + "_" + effect, (int)PartType.Machine);
        }

        /// <summary>
        /// An event's sprite (its name plate or map) from the event sprite bundles.
        /// </summary>
        public Sprite getEventCourseSprite(string eventId, string spriteKey)
        {
            AssetBundle bundle;
            if (eventId != null && AssetBundleManager.UserDictAssetEventSprites.TryGetValue(eventId, out bundle))
            {
                return bundle.LoadAsset<Sprite>(spriteKey);
            }
            return null;
        }

        /// <summary>
        /// The badge of a special part: the sprite of its skill kind (the first digit of its
        /// partSkillType).
        /// </summary>
        public void getSpecialPartsSprite(Transform badge, string skillKind)
        {
            badge.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Sprite/Garage/special_" + skillKind);
        }

        /// <summary>
        /// The race's map nodes of the course come from the play bundle (a placeholder node here);
        /// the course's map node is loaded once per race.
        /// </summary>
        private GameObject playMapNode;

        public void setPlayMapAssetBundle()
        {
            playMapNode = Resources.Load<GameObject>("Prefabs/GameMap/MapNode" + PlayManageSingleton.Instance().courseInfo.keyName + "/MapNode");
        }

        /// <summary>
        /// A new node of the course for the level reached (first: the course's start node).
        /// </summary>
        public Transform getMapNodeAssetBundle(bool first)
        {
            GameObject node = (GameObject)Instantiate(playMapNode, Vector3.zero, Quaternion.identity);
            node.name = (first ? "First" : "Level" + PlayManageSingleton.Instance().Level) + "MapNode";
            return node.transform;
        }

        public Sprite getMapBackGroundSprite(string courseId, string keyName)
        {
            return Resources.Load<Sprite>("Prefabs/GameMap/MapNode" + courseId + "/MapGround/" + keyName);
        }

        public Sprite getSkillLogoSprite(string logoId)
        {
            return Resources.Load<Sprite>("Prefabs/Car/Effect/" + logoId);
        }

        void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }
    }
}
