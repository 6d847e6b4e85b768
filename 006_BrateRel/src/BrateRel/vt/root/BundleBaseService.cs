using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
    /// <summary>
    /// State of the bundle download phases: per phase, the bundles to fetch by list key (with the
    /// list's path under the bundle URL) and the success / failure counters the loader keeps.
    /// </summary>
    public class BundleBaseService
    {
        public enum DownloadType
        {
            DownLoadAll,
            DownLoadUser,
            DownGachaAndInbox,
            DownHomeSprite,
            DownLoadPlay
        }

        /// <summary>
        /// PlayerPrefs key: 1 makes the next start download every bundle again.
        /// </summary>
        public const string assetReDownload = "assetReDownload";

        public const int DefaultVersion = 1;

        [Inject]
        public IEventDispatcher dispatcher { get; set; }

        public AssetBundleManager assetBundleManage;
        /// <summary>
        /// The bundle server's address (the asset info's); a service made after the asset info
        /// came (the gacha context's own) starts with it.
        /// </summary>
        public string AssetBundleUrl = RootManageSingleton.Instance().AssetBunleAllInfo.assetBundleUrl;
        public string BundleOS;

        public Dictionary<string, string> ServerBundlePathList = new Dictionary<string, string>();
        public Dictionary<string, List<bundleInfo>> ServerBundleNameList = new Dictionary<string, List<bundleInfo>>();
        public Dictionary<string, string> UserBundlePathList = new Dictionary<string, string>();
        public Dictionary<string, List<bundleInfo>> UserBundleNameList = new Dictionary<string, List<bundleInfo>>();
        public Dictionary<string, string> GachaAndInboxPathList = new Dictionary<string, string>();
        public Dictionary<string, List<bundleInfo>> GachaAndInboxNameList = new Dictionary<string, List<bundleInfo>>();
        public Dictionary<string, string> PlayBundlePathList = new Dictionary<string, string>();
        public Dictionary<string, List<bundleInfo>> PlayBundleNameList = new Dictionary<string, List<bundleInfo>>();

        public int AllAssertDownLoadCount;
        public int AllNowSuccessLoadCount;
        public int AllNowFaildLoadCount;
        public int AllAgoSuccessLoadCount;
        public int UserdownLoadCount;
        public int nowUserSuccessLoadCount;
        public int UserAgoSuccessLoadCount;
        public int gachaAndInboxAllLoadCount;
        public int gachaAndInboxSuccessCount;
        public int homeSpriteSuccessCount;
        public int PlayAllDownLoadCount;
        public int PlaySuccessLoadCount;

        /// <summary>
        /// Every bundle the server lists.
        /// </summary>
        public void getAllAssetDownloadList(AssetBundleModle info)
        {
            AllAssertDownLoadCount = Fill(ServerBundlePathList, ServerBundleNameList, Lists(info, true, true, true));
        }

        /// <summary>
        /// What home needs first: the courses and their sprites.
        /// </summary>
        public void getUserAssetDownloadList()
        {
            UserdownLoadCount = Fill(UserBundlePathList, UserBundleNameList, Lists(RootManageSingleton.Instance().AssetBunleAllInfo, true, false, false));
        }

        /// <summary>
        /// Cars and parts newly shown at home (gacha results, presents).
        /// </summary>
        public void getHomeAssetLoadList(AssetBundleModle info)
        {
            gachaAndInboxAllLoadCount = Fill(GachaAndInboxPathList, GachaAndInboxNameList, Lists(info, false, true, false));
        }

        /// <summary>
        /// What a race needs: courses, cars and parts, characters and effects.
        /// </summary>
        public void getPlayAssetDownloadList()
        {
            PlayAllDownLoadCount = Fill(PlayBundlePathList, PlayBundleNameList, Lists(RootManageSingleton.Instance().AssetBunleAllInfo, true, true, true));
        }

        private static Dictionary<string, List<bundleInfo>> Lists(AssetBundleModle info, bool map, bool car, bool racer)
        {
            Dictionary<string, List<bundleInfo>> lists = new Dictionary<string, List<bundleInfo>>();
            if (map)
            {
                lists["mapCourseList"] = info.mapCourseList;
                lists["mapCourseSpriteList"] = info.mapCourseSpriteList;
                lists["mapEventSpriteList"] = info.mapEventSpriteList;
            }
            if (car)
            {
                lists["carModelList"] = info.carModelList;
                lists["carPartsTireList"] = info.carPartsTireList;
                lists["carPartsRollerList"] = info.carPartsRollerList;
                lists["carPartsWheelList"] = info.carPartsWheelList;
                lists["carPartsBumperList"] = info.carPartsBumperList;
                lists["carPartsMotorList"] = info.carPartsMotorList;
                lists["carPartsBearingList"] = info.carPartsBearingList;
            }
            if (racer)
            {
                lists["carCharacterList"] = info.carCharacterList;
                lists["carSkillEffectList"] = info.carSkillEffectList;
                lists["carLogoList"] = info.carLogoList;
                lists["carAnimatorList"] = info.carAnimatorList;
            }
            return lists;
        }

        /// <summary>
        /// Puts the non-empty lists in, each under the path named after its key; returns the number
        /// of bundles.
        /// </summary>
        private static int Fill(Dictionary<string, string> paths, Dictionary<string, List<bundleInfo>> names, Dictionary<string, List<bundleInfo>> lists)
        {
            paths.Clear();
            names.Clear();
            int count = 0;
            foreach (KeyValuePair<string, List<bundleInfo>> list in lists)
            {
                if (list.Value != null && list.Value.Count > 0)
                {
                    paths[list.Key] = list.Key + "/";
                    names[list.Key] = list.Value;
                    count += list.Value.Count;
                }
            }
            return count;
        }
    }
}
