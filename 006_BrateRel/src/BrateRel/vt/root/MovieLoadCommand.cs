/*
 * Runs the startup sequence that leads from the title into the game. Execute registers the user
 * and then initializes the IAP library. Whether that succeeds or fails, it fetches the asset
 * bundle table and stores it on the root singleton, taken from the server or, in debug mode, from
 * a bundled JSON file. If an app update is required, a store dialog is shown. If the notice flag
 * is set, a notice event is dispatched, and an event carrying Title_NoticeData later makes Execute
 * jump straight to the download step. That step either downloads all bundles and then opens the
 * tutorial or home scene, or goes straight to home.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Telravel.Http;
using Telravel.Json;
using LitJson;
using IAPLib.vt.root;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
    public class MovieLoadCommand : EventBaseCommand
    {


        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public ILocalSettingModel settingModel { get; set; }

        public KeyValuePair<string, string>[] starShopParame;

        public MovieLoadCommand()
        {
        }

        public override void Execute()
        {
            if (evt.data == (object)"Title_NoticeData")
            {
                OnAssetBundleDownload();
                return;
            }

            Retain();
            RegisterClientLinsener(true, OnRegisterUserSuccess, OnRegisterUserFaild);
            // Registration is sent with 0, and a timeout retry resends 0.
            dataServer.OnUserRegist(0);
        }

        private void OnRegisterUserWithRalbenorRequest()
        {
            RegisterClientLinsener(true, OnRegisterUserSuccess, OnRegisterUserFaild);
            dataServer.OnUserRegist(1);
        }

        private void OnRegisterUserSuccess(IEvent evt)
        {
            RegisterClientLinsener(false, OnRegisterUserSuccess, OnRegisterUserFaild);
            // Both IAP callbacks go on to the bundle table request, so an IAP failure does not
            // stop startup.
            IAPWrapper.InitIAPLib(IAPInitSuccess, IAPInitFailed);

        }

        private void OnRegisterUserFaild(IEvent evt)
        {
            int code = (int)evt.data;

            // -1 resends the registration with the listeners still attached. Any other code goes
            // to the title scene and releases the command.
            if (code == -1)
            {
                dataServer.OnUserRegist(0);
                return;
            }
            else
            {
                RegisterClientLinsener(false, OnRegisterUserSuccess, OnRegisterUserFaild);
                dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
            }
            Release();
        }

        private void IAPInitSuccess(IAPInitializeStatus status)
        {
            OnAsstBundleDataRequests();
        }

        public void IAPInitFailed(IAPInitializeStatus status)
        {
            OnAsstBundleDataRequests();
        }

        private void OnAsstBundleDataRequests()
        {
            GetDataLinsener(true, OnBundleDataSuccess, OnBundleDataFaild);
            dataServer.OnGetTableValues("getAssetBundle");
        }

        private void OnBundleDataSuccess(IEvent evt)
        {
            GetDataLinsener(false, OnBundleDataSuccess, OnBundleDataFaild);
            //存储静态资源信息
            if (GamePlayDebug.isHomeFromLocalJson) 
            {
                TextAsset tempPlayModel = Resources.Load("initJson/assetBundle") as TextAsset;
                RootManageSingleton.Instance().AssetBunleAllInfo = JsonMapper.ToObject<AssetBundleModle>(tempPlayModel.text); 
            } 
            else{
                RootManageSingleton.Instance().AssetBunleAllInfo = JsonMapper.ToObject<AssetBundleModle>(evt.data.ToString());
            }

            // When OnCheckVersonUpdate has opened the update dialog, neither the download nor the
            // notice follows.
            if(!OnCheckVersonUpdate())
            {
                //开始下载资源
                if(RootManageSingleton.Instance().AssetBunleAllInfo.isNoticeFlag == 0)
                {
                    OnAssetBundleDownload();   
                }else{
                    dispatcher.Dispatch("Title_NoticeOpen");
                }
            }
        }

        private void OnBundleDataFaild(IEvent evt)
        {
            int code = (int)evt.data;

            if (code == -1)
            {
                dataServer.OnGetTableValues("getAssetBundle");
                return;
            }
            else
            {
                GetDataLinsener(false, OnBundleDataSuccess, OnBundleDataFaild);
                dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
            }

            Release();
        }

        private void OnAssetBundleDownload()
        {
            // The stored value defaults to 1, so a first run forces the full download;
            // AssetAllBundleSuccess stores 0 to clear it.
            RootManageSingleton.Instance().AssetReloadCheck = Convert.ToBoolean(PlayerPrefsUtils.GetIntFromPlayerPrefs(BundleBaseService.assetReDownload, 1));
            RootManageSingleton.Instance().AllAssetLoaded = false;

            //判断教程是否已经做完，没有做完或者重下资源包显示教程下载状况
            if (RootManageSingleton.Instance().AssetBunleAllInfo.moveToScenes == 0 || RootManageSingleton.Instance().AssetReloadCheck)
            {
                Debug.Log("OnAssetBundleDownload2 ");
                AssetBundleLinsener(true, AssetAllBundleSuccess, AssetAllBundleFaild);
                // Resets the shared failure counter so that this download gets the full retry
                // allowance.
                AssetBundleManager.downLoadNowErrorCount = 0;
                LoadingDialogUtils.ActiveDownload(true);
                bundleserver.AssetsBundleAllDownload();
            }
            else
            {
                Debug.Log("OnAssetBundleDownload3 ");
                dispatcher.Dispatch(SceneLoadEvent.LoadHomeScene, HomeSceneEvent.LoadTutorialScene);
            }

            // RalbenorLoginFlag moves from 1 to 2 only when moveToScenes is 0. This runs after
            // either branch, independently of the download.
            int ralbenorLoginFlag = PlayerPrefsUtils.GetIntFromPlayerPrefs("RalbenorLoginFlag", 0);

            if (RootManageSingleton.Instance().AssetBunleAllInfo.moveToScenes == 0 && ralbenorLoginFlag == 1)
            {
                PlayerPrefsUtils.SetIntToPlayerPrefs("RalbenorLoginFlag", 2);
            }
        }

        private void AssetAllBundleSuccess(IEvent evt)
        {
            AssetBundleLinsener(false, AssetAllBundleSuccess, AssetAllBundleFaild);
            LoadingDialogUtils.ActiveDownload(false);
            PlayerPrefsUtils.SetIntToPlayerPrefs(BundleBaseService.assetReDownload, 0);

            //确保AllAssetBundle下载成功
            RootManageSingleton.Instance().AllAssetLoaded = true;

            // When moveToScenes is 0, TutorialLoad is initialized and the tutorial opens.
            // Otherwise home loads with LoadTutorialScene, the value GameHomeCommand uses to
            // request getInitialData.
            if (RootManageSingleton.Instance().AssetBunleAllInfo.moveToScenes == 0)
            {
                TutorialLoad.InitTotorialLoad();
				dispatcher.Dispatch(SceneLoadEvent.LoadTutorialScene);
            }
            else
            {
                dispatcher.Dispatch(SceneLoadEvent.LoadHomeScene, HomeSceneEvent.LoadTutorialScene);
            }
            Release();
        }

        //下载失败
        private void AssetAllBundleFaild(IEvent evt)
        {
            AssetBundleManager.downLoadNowErrorCount++;

            if (AssetBundleManager.downLoadNowErrorCount >= AssetBundleManager.downLoadMaxErrorCount)
            {
                AssetBundleLinsener(false, AssetAllBundleSuccess, AssetAllBundleFaild);
                NavigationDialogUtils.OpenCustomMessageBox(CustomDialogUtils.ButtonType.one, string.Empty, LabelUtils.GetLabel("ErrMsg_00000008"), OnLoadFaildMoveToTitle);
                Release();
            }
            else
            {
                // Unlike in GameHomeCommand, a retry here waits 0.5 seconds through
                // assetReDownLoad, run on the Root component of the root singleton.
                RootManageSingleton.Instance().transform.GetComponent<Root>().StartCoroutine(assetReDownLoad());
            }
        }

        public IEnumerator assetReDownLoad()
        {
            yield return new WaitForSeconds(0.5f);
            bundleserver.AssetsBundleAllDownload();
        }

        private void OnLoadFaildMoveToTitle()
        {
            LoadingDialogUtils.ActiveDownload(false);
            dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
        }

        /// <summary>
        /// Returns true only when androidAppDownload is 1, after opening a one-button dialog whose
        /// button runs OnOpenURLRequest.
        /// </summary>
        private bool OnCheckVersonUpdate()
        {
            bool isDownload = false;

            if (RootManageSingleton.Instance().AssetBunleAllInfo.androidAppDownload == 1)
            {
                isDownload = true;
                NavigationDialogUtils.OpenCustomMessageBox(CustomDialogUtils.ButtonType.one, string.Empty, LabelUtils.GetLabel("ErrMsg_00000005"), OnOpenURLRequest);
            }

            return isDownload;
        }

        private void OnOpenURLRequest()
        {
            //直接跳转到商店更新
            Application.Quit();
            Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID");
        }
    }
}
