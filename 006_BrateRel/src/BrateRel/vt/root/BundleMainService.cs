/*
 * Exposes the bundle download phases as public entry points. Each entry takes the base URL from
 * RootManageSingleton where needed. It resets its phase before filling the phase's lists, because
 * the reset clears them. It then starts BundleLoadService's fetch coroutines on
 * RootManageSingleton, and outcomes arrive as events on the dispatcher.
 */
using UnityEngine;
using System.Net.Cache;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
	public class BundleMainService : BundleLoadService,IBundleService
    {
		public BundleMainService()
		{

		}

		public void AssetsBundleAllDownload()//共通分
		{
			Debug.Log("AssetsBundleAllDownload .... ");
            AssetBundleUrl = RootManageSingleton.Instance().AssetBunleAllInfo.assetBundleUrl;
            resetAssetBundleManage(BundleBaseService.DownloadType.DownLoadAll);
            getAllAssetDownloadList(RootManageSingleton.Instance().AssetBunleAllInfo);
            // Both coroutines start together, so the timed check's delay counts from the first
            // launch.
            RootManageSingleton.Instance().StartCoroutine(getAllAssetBundle());
            RootManageSingleton.Instance().StartCoroutine(AllDownLoadRetry());
		}
		public void AssetsBundleUserDownload()//ユーザ個別分
		{
            AssetBundleUrl = RootManageSingleton.Instance().AssetBunleAllInfo.assetBundleUrl;
            resetAssetBundleManage(BundleBaseService.DownloadType.DownLoadUser);
            getUserAssetDownloadList();
            getUserAssetBundle();
		}
        public void AssetsInbxoAndGachaDownload(AssetBundleModle bundleInfo)//AssetBundleUserの情報の取得後(RootManage)
        {
            // If all seven car lists are empty there is nothing to load, and success is dispatched
            // at once so listeners still get their event.
            if( bundleInfo.carModelList.Count>0 ||
                bundleInfo.carPartsBumperList.Count>0 ||
                bundleInfo.carPartsRollerList.Count>0 ||
                bundleInfo.carPartsTireList.Count>0 ||
                bundleInfo.carPartsWheelList.Count>0 ||
                bundleInfo.carPartsBearingList.Count>0 ||
                bundleInfo.carPartsMotorList.Count>0)
            {
                resetAssetBundleManage(BundleBaseService.DownloadType.DownGachaAndInbox);
                getHomeAssetLoadList(bundleInfo);
                RootManageSingleton.Instance().StartCoroutine(GetGachaAndInboxAssert());
            }
            else
            {
                UnityEngine.Debug.Log("AssetsInbxoAndGachaDownload  not Have");
                dispatcher.Dispatch(AssetBundleEvent.GetGachaAndInboxSuccess); 
            }
        }
        public void AssertBundleHomeSprite(AssetBundleModle bundleInfo)
        {
            // Same test and same success event as the gacha and inbox entry.
            if( bundleInfo.carModelList.Count>0 ||
                bundleInfo.carPartsBumperList.Count>0 ||
                bundleInfo.carPartsRollerList.Count>0 ||
                bundleInfo.carPartsTireList.Count>0 ||
                bundleInfo.carPartsWheelList.Count>0 ||
                bundleInfo.carPartsBearingList.Count>0 ||
                bundleInfo.carPartsMotorList.Count>0)
            {
                resetAssetBundleManage(BundleBaseService.DownloadType.DownHomeSprite);
                getHomeAssetLoadList(bundleInfo);
                RootManageSingleton.Instance().StartCoroutine(GetHomeSpriteAssert());
            }
            else
            {
                UnityEngine.Debug.Log("AssertBundleHomeSprite  not Have");
                dispatcher.Dispatch(AssetBundleEvent.GetGachaAndInboxSuccess); 
            }
        }

        public void AssetsBundlePlayDownload()//プレイ対象分
        {
            AssetBundleUrl = RootManageSingleton.Instance().AssetBunleAllInfo.assetBundleUrl;
            resetAssetBundleManage(BundleBaseService.DownloadType.DownLoadPlay);
            getPlayAssetDownloadList();
            // The downloads wait in GetPlayAssetBundle until assets are loaded or the tutorial is
            // running.
            RootManageSingleton.Instance().StartCoroutine(GetPlayAssetBundle());
        }

        /// <summary>
        /// Reads and writes the dispatcher field that carries every event in these services.
        /// </summary>
        IEventDispatcher IBundleService.dispatcher
        {
            get
            {
                return dispatcher;
            }
            set
            {
                dispatcher = value;
            }
        }

	}
}
