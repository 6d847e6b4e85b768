/*
 * Runs the asset bundle download phases: shared bundles, per-user bundles, gacha and inbox
 * bundles, home sprites and play-scene bundles. For each phase, resetAssetBundleManage zeroes the
 * phase's counters and clears its lists. A fetch method then starts one coroutine per bundle on
 * RootManageSingleton. Handlers attached to the shared AssetBundleManager count the results,
 * dispatch one success or failure event when the phase ends, and detach themselves at that point.
 * The shared phase also runs a timed check and keeps a run counter, so a failed run stops starting
 * downloads and its timed check does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace BrateRel.vt.root
{
    public class BundleLoadService : BundleBaseService
	{
        /// <summary>
        /// Top of the loading percentage for the user and play phases: each success adds 60 divided
        /// by the phase total, so 5 bundles show 12, 24, 36, 48, 60.
        /// </summary>
        private const float percent60 = 60f;
        // Changes when the shared phase ends in failure, so its running coroutines stop.
        private int allLoadRun;

        public BundleLoadService()
		{

		}

        //リセット
        protected void resetAssetBundleManage(BundleBaseService.DownloadType type)
        {
            // Must run before the phase's lists are filled, because it clears them. Creates the
            // manager on first use. The shared and user phases remove their handlers before adding
            // them, so repeated resets leave each handler attached once. The gacha, home sprite
            // and play phases attach theirs later, in their fetch coroutines.
            // AllAgoSuccessLoadCount and UserAgoSuccessLoadCount are not zeroed here, so progress
            // from a failed run carries into the next one.
            if (assetBundleManage == null)
            {
                assetBundleManage = new AssetBundleManager();
            }
            if (type == BundleBaseService.DownloadType.DownLoadAll)//共通分ダウンロードの場合
            {
                AllNowSuccessLoadCount = 0;
                AllNowFaildLoadCount = 0;
                ServerBundlePathList.Clear();
                ServerBundleNameList.Clear();

                assetBundleManage.SuccessDelegate -= AssetAllDownloadSuccess;
                assetBundleManage.ErrorDelegate -= AssetAllDownloadError;
                assetBundleManage.SuccessDelegate += AssetAllDownloadSuccess;
                assetBundleManage.ErrorDelegate += AssetAllDownloadError;
            }
            else if (type == BundleBaseService.DownloadType.DownLoadUser)//ユーザ別分
            {
                nowUserSuccessLoadCount = 0;
                UserBundlePathList.Clear();
                UserBundleNameList.Clear();
                assetBundleManage.SuccessDelegate -= AssetUserDownloadSuccess;
                assetBundleManage.ErrorDelegate -= AssetUserDownloadError;
                assetBundleManage.SuccessDelegate += AssetUserDownloadSuccess;
                assetBundleManage.ErrorDelegate += AssetUserDownloadError;
            }
            else if (type == BundleBaseService.DownloadType.DownGachaAndInbox)//ガチャとプレゼント分
            {
                gachaAndInboxSuccessCount = 0;
                GachaAndInboxPathList.Clear();
                GachaAndInboxNameList.Clear();
            }
            else if (type == BundleBaseService.DownloadType.DownHomeSprite)//ホームのスプライト分
            {
                // The home sprite phase uses the gacha and inbox lists, because
                // GetHomeSpriteAssert reads from them.
                homeSpriteSuccessCount = 0;
                GachaAndInboxPathList.Clear();
                GachaAndInboxNameList.Clear();
            }
            else if (type == BundleBaseService.DownloadType.DownLoadPlay)//プレイシーン分
            {
                PlaySuccessLoadCount = 0;
                PlayBundlePathList.Clear();
                PlayBundleNameList.Clear();
            }
        }
        /// <summary>
        /// Starts one download coroutine per bundle without waiting for any to finish; results come
        /// back through the handlers. Each URL is the base URL plus the path stored under the same
        /// key, so every key in ServerBundleNameList needs an entry in ServerBundlePathList.
        /// </summary>
        protected IEnumerator getAllAssetBundle()//同期処理なのでコルーチン
        {
            // Once a failure has bumped allLoadRun, the check in the loop ends this coroutine
            // before it starts more downloads.
            int run = allLoadRun;
            SetAssetBundleOS();
            foreach (KeyValuePair<string,List<bundleInfo>> kvp in ServerBundleNameList)
            {
                string serverURLPath = AssetBundleUrl + ServerBundlePathList[kvp.Key];
                foreach(bundleInfo bunleInfo in kvp.Value)
                {
                    // With AssetReloadCheck set, launches are spaced 0.1 s apart, so 30 bundles
                    // take about 3 s to start.
                    if(RootManageSingleton.Instance().AssetReloadCheck)
                    {
                        yield return new WaitForSeconds(0.1f);
                    }
                    if(run != allLoadRun)
                    {
                        yield break;
                    }
                    RootManageSingleton.Instance().StartCoroutine(assetBundleManage.DownloadAssetBundle(serverURLPath,bunleInfo,kvp.Key,BundleBaseService.DownloadType.DownLoadAll));
                }
            }
        }
        /// <summary>
        /// Waits 0.3 s per bundle, so 20 bundles give 6 s. If at least one download has failed by
        /// then and the run has not already ended, it ends the run as failed without waiting for
        /// the remaining results. If nothing has failed, the handlers decide the outcome.
        /// </summary>
        protected IEnumerator AllDownLoadRetry()
        {
            int run = allLoadRun;
            yield return new WaitForSeconds((float)AllAssertDownLoadCount*0.3f);
            if(AllNowFaildLoadCount > 0 && run == allLoadRun)
            {
                allLoadRun++;
                AllAgoSuccessLoadCount =AllNowSuccessLoadCount;
                assetBundleManage.SuccessDelegate -= AssetAllDownloadSuccess;
                assetBundleManage.ErrorDelegate -= AssetAllDownloadError;
                dispatcher.Dispatch(AssetBundleEvent.GetAssetBundleFaild);
                RootManageSingleton.Instance().StopCoroutine(getAllAssetBundle());
            }
        }
        /// <summary>
        /// Shows the larger of this run's success count and the one saved by the last failed run,
        /// so a retry never shows less progress. For example, with 10 bundles and 7 done before a
        /// failure, the retry shows 7/10 until its own count reaches 8. The count is shown only for
        /// more than one bundle. The phase succeeds when every bundle has succeeded and fails once
        /// all results are in with at least one failure.
        /// </summary>
        protected void AssetAllDownloadSuccess(object sender, AssetBundleBase.AssetBundleArgs e)
        {
            AllNowSuccessLoadCount++;
            if(AllAssertDownLoadCount > 1)
            {
                if(AllNowSuccessLoadCount > AllAgoSuccessLoadCount)
                {
                    LoadingDialogUtils.SetDownloadCount(AllNowSuccessLoadCount,AllAssertDownLoadCount);
                }
                else
                {
                    LoadingDialogUtils.SetDownloadCount(AllAgoSuccessLoadCount,AllAssertDownLoadCount);
                }
            }
            if(AllNowSuccessLoadCount == AllAssertDownLoadCount)
            {
                assetBundleManage.SuccessDelegate -= AssetAllDownloadSuccess;
                assetBundleManage.ErrorDelegate -= AssetAllDownloadError;
                dispatcher.Dispatch(AssetBundleEvent.GetAssetBundleSuccess);
                AllAgoSuccessLoadCount = 0;
                RootManageSingleton.Instance().StopCoroutine(AllDownLoadRetry());
            }else if(AllNowSuccessLoadCount+AllNowFaildLoadCount == AllAssertDownLoadCount&& AllNowFaildLoadCount != 0)
            {
                // Bumping allLoadRun makes this run's launching coroutine and timed check stand
                // down.
                allLoadRun++;
                AllAgoSuccessLoadCount =AllNowSuccessLoadCount;
                assetBundleManage.SuccessDelegate -= AssetAllDownloadSuccess;
                assetBundleManage.ErrorDelegate -= AssetAllDownloadError;
                dispatcher.Dispatch(AssetBundleEvent.GetAssetBundleFaild);
                RootManageSingleton.Instance().StopCoroutine(AllDownLoadRetry());
                RootManageSingleton.Instance().StopCoroutine(getAllAssetBundle());
            }
        }
        /// <summary>
        /// Updates the display even for a single bundle. It does not end the phase at the first
        /// error: the phase fails once successes plus failures reach the total, e.g. 8 + 2 = 10, or
        /// earlier through the timed check.
        /// </summary>
        protected void AssetAllDownloadError(object sender, AssetBundleBase.AssetBundleArgs e)
        {
            AllNowFaildLoadCount++;
            if(AllNowSuccessLoadCount > AllAgoSuccessLoadCount)
            {
                LoadingDialogUtils.SetDownloadCount(AllNowSuccessLoadCount,AllAssertDownLoadCount);
            }
            else
            {
                LoadingDialogUtils.SetDownloadCount(AllAgoSuccessLoadCount,AllAssertDownLoadCount);
            }
            if(AllNowSuccessLoadCount+AllNowFaildLoadCount == AllAssertDownLoadCount)
            {
                allLoadRun++;
                AllAgoSuccessLoadCount =AllNowSuccessLoadCount;
                assetBundleManage.SuccessDelegate -= AssetAllDownloadSuccess;
                assetBundleManage.ErrorDelegate -= AssetAllDownloadError;
                dispatcher.Dispatch(AssetBundleEvent.GetAssetBundleFaild);
                RootManageSingleton.Instance().StopCoroutine(AllDownLoadRetry());
                RootManageSingleton.Instance().StopCoroutine(getAllAssetBundle());
            }
        }
        /// <summary>
        /// Starts every user download at once, with no spacing or run check; results reach
        /// AssetUserDownloadSuccess and AssetUserDownloadError.
        /// </summary>
        protected void getUserAssetBundle()
        {
            SetAssetBundleOS();
            foreach (KeyValuePair<string,List<bundleInfo>> kvp in UserBundleNameList)
            {
                string serverURLPath = AssetBundleUrl + UserBundlePathList[kvp.Key];

                foreach(bundleInfo bunleInfo in kvp.Value)
                {
                    RootManageSingleton.Instance().StartCoroutine(assetBundleManage.DownloadAssetBundle(serverURLPath,bunleInfo,kvp.Key,BundleBaseService.DownloadType.DownLoadUser));
                }
            }
        }
        protected void AssetUserDownloadSuccess(object sender, AssetBundleBase.AssetBundleArgs e)
        {
            nowUserSuccessLoadCount++;
            // Uses the larger of this run's count and the count saved at the last failure, e.g. 5
            // bundles with 2 saved and 1 now gives 60/5*2 = 24.
            int count = nowUserSuccessLoadCount < UserAgoSuccessLoadCount ? UserAgoSuccessLoadCount:nowUserSuccessLoadCount;
            LoadingDialogUtils.SetLoadingPercentage((int)((percent60/UserdownLoadCount)*count));
            if(nowUserSuccessLoadCount == UserdownLoadCount)
            {
                UserAgoSuccessLoadCount = 0;
                assetBundleManage.SuccessDelegate -= AssetUserDownloadSuccess;
                assetBundleManage.ErrorDelegate -= AssetUserDownloadError;
                dispatcher.Dispatch(AssetBundleEvent.GetAssetBundleSuccess);
            }
        }
        /// <summary>
        /// Ends the user phase at the first error. Detaching both handlers means downloads still
        /// running are no longer counted. The success count is saved for the next run's display.
        /// </summary>
        protected void AssetUserDownloadError(object sender, AssetBundleBase.AssetBundleArgs e)
        {
            assetBundleManage.SuccessDelegate -= AssetUserDownloadSuccess;
            assetBundleManage.ErrorDelegate -= AssetUserDownloadError;            
            UserAgoSuccessLoadCount = nowUserSuccessLoadCount;
            dispatcher.Dispatch(AssetBundleEvent.GetAssetBundleFaild);        
        }
        /// <summary>
        /// Polls every 0.5 s until all assets are loaded, then attaches the handlers and starts
        /// every download in the lists filled by getHomeAssetLoadList. Because the handlers are
        /// attached only after the wait, the phase counts results only from then on.
        /// </summary>
        protected IEnumerator GetGachaAndInboxAssert()
        {
            while(!RootManageSingleton.Instance().AllAssetLoaded)
            {
                UnityEngine.Debug.Log("GetGachaAndInboxAssert ... ");
                yield return new WaitForSeconds(0.5f);
            }

            assetBundleManage.SuccessDelegate += AssetGachaAndInboxSuccess;
            assetBundleManage.ErrorDelegate += AssetGachaAndInboxError;

            SetAssetBundleOS();
            foreach (KeyValuePair<string,List<bundleInfo>> kvp in GachaAndInboxNameList)
            {
                string serverURLPath = AssetBundleUrl + GachaAndInboxPathList[kvp.Key];
                foreach(bundleInfo bunleInfo in kvp.Value)
                {
                    RootManageSingleton.Instance().StartCoroutine(assetBundleManage.DownloadAssetBundle(serverURLPath,bunleInfo,kvp.Key,BundleBaseService.DownloadType.DownGachaAndInbox));
                }
            }
        }
        protected void AssetGachaAndInboxSuccess(object sender, AssetBundleBase.AssetBundleArgs e)//#GACHA_AND_PRESENT
        {
            gachaAndInboxSuccessCount++;
            // Success needs gachaAndInboxAllLoadCount results; one error ends the phase through
            // AssetGachaAndInboxError.
            if(gachaAndInboxSuccessCount == gachaAndInboxAllLoadCount)
            {
                assetBundleManage.SuccessDelegate -= AssetGachaAndInboxSuccess;
                assetBundleManage.ErrorDelegate -= AssetGachaAndInboxError;            
                dispatcher.Dispatch(AssetBundleEvent.GetGachaAndInboxSuccess);        
            }
        }
        protected void AssetGachaAndInboxError(object sender, AssetBundleBase.AssetBundleArgs e)
        {
            assetBundleManage.SuccessDelegate -= AssetGachaAndInboxSuccess;
            assetBundleManage.ErrorDelegate -= AssetGachaAndInboxError;            
            dispatcher.Dispatch(AssetBundleEvent.GetGachaAndInboxFaild);        
        }
        /// <summary>
        /// Same wait and attach pattern as the gacha fetch over the same lists, but each bundle
        /// goes through LoadHomeSpriteAssetBundle and no download type is passed.
        /// </summary>
        protected IEnumerator GetHomeSpriteAssert()
        {
            while(!RootManageSingleton.Instance().AllAssetLoaded)
            {
                UnityEngine.Debug.Log("GetHomeSpriteAssert ... ");
                yield return new WaitForSeconds(0.5f);
            }

            assetBundleManage.SuccessDelegate += AssetHomeSpriteSuccess;
            assetBundleManage.ErrorDelegate += AssetHomeSpriteError;

            SetAssetBundleOS();

            foreach (KeyValuePair<string,List<bundleInfo>> kvp in GachaAndInboxNameList)
            {
                string serverURLPath = AssetBundleUrl + GachaAndInboxPathList[kvp.Key];
                foreach(bundleInfo bunleInfo in kvp.Value)
                {
                    RootManageSingleton.Instance().StartCoroutine(assetBundleManage.LoadHomeSpriteAssetBundle(serverURLPath,bunleInfo,kvp.Key));
                }
            }
        }
        protected void AssetHomeSpriteSuccess(object sender, AssetBundleBase.AssetBundleArgs e)//#CAR_BOXES
        {
            homeSpriteSuccessCount++;
            // Counts against gachaAndInboxAllLoadCount and reports with the gacha and inbox
            // events, so both phases raise the same events.
            if(homeSpriteSuccessCount == gachaAndInboxAllLoadCount)
            {
                assetBundleManage.SuccessDelegate -= AssetHomeSpriteSuccess;
                assetBundleManage.ErrorDelegate -= AssetHomeSpriteError;            
                dispatcher.Dispatch(AssetBundleEvent.GetGachaAndInboxSuccess);        
            }
        }
        protected void AssetHomeSpriteError(object sender, AssetBundleBase.AssetBundleArgs e)//#CAR_BOXES
        {
            assetBundleManage.SuccessDelegate -= AssetHomeSpriteSuccess;
            assetBundleManage.ErrorDelegate -= AssetHomeSpriteError;            
            dispatcher.Dispatch(AssetBundleEvent.GetGachaAndInboxFaild);        
        }

        protected IEnumerator GetPlayAssetBundle()
        {
            // Polling stops as soon as either all assets are loaded or the tutorial is running,
            // since both must be false to keep waiting.
            while(!RootManageSingleton.Instance().AllAssetLoaded && !PlayManageSingleton.Instance().tutorialIn)
            {   UnityEngine.Debug.Log("GetPlayAssetBundle ... ");
                yield return new WaitForSeconds(0.5f);
            }

            assetBundleManage.SuccessDelegate += AssetMapLoadSuccess;
            assetBundleManage.ErrorDelegate += AssetMapLoadError;
            SetAssetBundleOS();

            foreach (KeyValuePair<string,List<bundleInfo>> kvp in PlayBundleNameList)
            {
                string serverURLPath = AssetBundleUrl + PlayBundlePathList[kvp.Key];
                foreach(bundleInfo bunleInfo in kvp.Value)
                {
                    RootManageSingleton.Instance().StartCoroutine(assetBundleManage.DownloadPlayAssetBundle(serverURLPath,bunleInfo,kvp.Key,BundleBaseService.DownloadType.DownLoadPlay));
                }
            }
        }
        protected void AssetMapLoadSuccess(object sender, AssetBundleBase.AssetBundleArgs e)//#MAP
        {
            PlaySuccessLoadCount++;
            // Unlike the user phase, only this run's count is used, e.g. 4 bundles step 15, 30,
            // 45, 60.
            LoadingDialogUtils.SetLoadingPercentage((int)((percent60/PlayAllDownLoadCount)*PlaySuccessLoadCount));
            if(PlaySuccessLoadCount == PlayAllDownLoadCount)
            {
                assetBundleManage.SuccessDelegate -= AssetMapLoadSuccess;
                assetBundleManage.ErrorDelegate -= AssetMapLoadError;            
                dispatcher.Dispatch(AssetBundleEvent.GetAssetMapSuccess);        
            }
        }
        protected void AssetMapLoadError(object sender, AssetBundleBase.AssetBundleArgs e)
        {
            assetBundleManage.SuccessDelegate -= AssetMapLoadSuccess;
            assetBundleManage.ErrorDelegate -= AssetMapLoadError;            
            dispatcher.Dispatch(AssetBundleEvent.GetAssetMapFaild);
        }
        /// <summary>
        /// Every fetch method calls this before it builds its downloads.
        /// </summary>
        protected void SetAssetBundleOS()
        {
            BundleOS = ".Android.unity3d";
        }
	}
}
