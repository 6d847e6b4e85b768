/*
 * Prepares the return to the home screen as a retained command that chains asynchronous requests
 * through callbacks. If a purchase receipt was saved, it is first posted as buyShopItem and
 * deleted once accepted. Then the home data is requested, as getInitialData when coming from the
 * tutorial and as playOverToHome otherwise, and it is parsed into the home singleton. Unless that
 * data sets newEventAddFlag, the user asset bundles are downloaded and the HomeManageAsset scene
 * load is dispatched. If not all assets are loaded yet, the full bundle set is downloaded next.
 * Each listener is removed before its next step, and final failures lead back to the title scene.
 */
using System.Collections.Generic;
using IAPLib.vt.root;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
    public class GameHomeCommand : EventBaseCommand
    {

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView{ get; set;}

        [Inject]
        public IBundleService server{ get; set;}

        /// <summary>
        /// Kept as a field so the timeout branch of ShopUpdateDataFaild can resend the same receipt
        /// unchanged.
        /// </summary>
        public KeyValuePair<string,string>[] starShopParame;
        /// <summary>
        /// Set in getHomeDataInit from the event data and read by the later callbacks to pick the
        /// request name and the parse method.
        /// </summary>
        public HomeSceneEvent fromScene;

        public GameHomeCommand ()
        {
        }

        public override void Execute ()
        {
            // Keeps the command alive across the asynchronous callbacks; the terminal branches
            // below call Release.
            Retain();

            //数据获取中，开启转圈
            LoadingDialogUtils.ActiveLoading(true);

            //判断是否有需要发送到服务端的凭据，如果有，先发送凭据并获取返回数据，如果没有，直接进入下一个获取流程
            if(IAPPlugin.SavedReceiptExists())
            {
                SetDataLinsener(true,ShopUpdateSuccess,ShopUpdateDataFaild);
                starShopParame = new KeyValuePair<string, string>[3];

                // GetSavedReceipt is called once for each field, and receipt and productId both
                // come from the saved record.
                starShopParame[0] = new KeyValuePair<string, string>("receipt",IAPWrapper.GetSavedReceipt().receipt);
                starShopParame[1] = new KeyValuePair<string, string>("productId",IAPWrapper.GetSavedReceipt().productId);
                starShopParame[2] = new KeyValuePair<string, string>("category","1");
                dataServer.OnSetTableValues("buyShopItem",starShopParame);
            }else{
                getHomeDataInit();   
            }

        }

        public void ShopUpdateSuccess(IEvent evt)
        {
            SetDataLinsener(false,ShopUpdateSuccess,ShopUpdateDataFaild);
            IAPWrapper.DeleteSavedReceipt();

            getHomeDataInit();
        }

        public void ShopUpdateDataFaild(IEvent evt)
        {
            // The failure event carries an int code. -1 resends the same receipt while the
            // listeners stay registered. 409 is handled like success, so the stored receipt is
            // dropped and home loading continues. Any other code hides the spinner and goes to the
            // title scene.
            int code = (int)evt.data;
            if(code == -1)
            {
                //超时在此重发请求
                dataServer.OnSetTableValues("buyShopItem",starShopParame);
            }else if(code == 409)
            {
                SetDataLinsener(false,ShopUpdateSuccess,ShopUpdateDataFaild);
                IAPWrapper.DeleteSavedReceipt();
                //删除已成功之后，重新请求，防止无限循环
                getHomeDataInit();
            }else{
                LoadingDialogUtils.ActiveLoading(false);
                SetDataLinsener(false,ShopUpdateSuccess,ShopUpdateDataFaild);
                dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
                Release();
            }
        }

        public void getHomeDataInit()
        {

            SetDataLinsener(true,getHomeDataSuccess,getHomeDataFaild);

            KeyValuePair<string,string>[] dataGetStartMessage = new KeyValuePair<string, string>[1];
            dataGetStartMessage[0] = new KeyValuePair<string, string>("appVersion",ECPNCheck.mobleNowVersion);

            // The command's own event data is read here, after any receipt round trip, and cast
            // through int to HomeSceneEvent.
            fromScene = (HomeSceneEvent)((int)evt.data);
            EasyHillManager.Instance().ResetEasyHillManager();

            if(fromScene == HomeSceneEvent.LoadTutorialScene)
            {
                dataServer.OnSetTableValues("getInitialData",dataGetStartMessage);
            }else{
                // Only the return-from-play path unloads the play asset bundles before asking for
                // playOverToHome.
                AssetBundleManager.UnloadPlayAssets();
                dataServer.OnSetTableValues("playOverToHome",dataGetStartMessage);

                //获取回到首页的数据
            }
        }

        public void getHomeDataSuccess(IEvent evt)
        {
            SetDataLinsener(false,getHomeDataSuccess,getHomeDataFaild);
            if(fromScene == HomeSceneEvent.LoadTutorialScene)
            {
                PlayManageSingleton.Instance().tutorialIn = false;

                // The tutorial path loads the full home model from the JSON and clears tutorialIn.
                // The other path hands the data to HomeBackManageModel.
                HomeManageSingleton.Instance().SetHomeManageModelJson(evt.data.ToString());

                AssetBundleLinsener(true,AssetUserBundleSuccess,AssetUserBundleFaild);
                bundleserver.AssetsBundleUserDownload();
            }else{

                HomeManageSingleton.Instance().HomeBackManageModel(evt.data.ToString());  

                // When HomeBackManageModel sets newEventAddFlag, no bundles are downloaded and the
                // player is sent to the title scene instead.
                if(!HomeManageSingleton.Instance().newEventAddFlag)
                {
                    AssetBundleLinsener(true,AssetUserBundleSuccess,AssetUserBundleFaild);
                    bundleserver.AssetsBundleUserDownload();
                }else{

                    //关掉界面转圈
                    LoadingDialogUtils.ActiveLoading(false);
                    dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
                    Release();
                }
            }
        }

        public void getHomeDataFaild(IEvent evt)
        {
            int code = (int)evt.data;

            // On timeout the appVersion request is rebuilt and resent under the name chosen from
            // fromScene, with the listeners still attached.
            if(code == -1)
            {
                KeyValuePair<string,string>[] dataGetStartMessage = new KeyValuePair<string, string>[1];
                dataGetStartMessage[0] = new KeyValuePair<string, string>("appVersion",ECPNCheck.mobleNowVersion);

                if(fromScene == HomeSceneEvent.LoadTutorialScene)
                {
                    dataServer.OnSetTableValues("getInitialData",dataGetStartMessage);
                }else{
                    dataServer.OnSetTableValues("playOverToHome",dataGetStartMessage);
                }
            }else{
                LoadingDialogUtils.ActiveLoading(false);
                SetDataLinsener(false,getHomeDataSuccess,getHomeDataFaild);
                dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
                // Release runs only on a final failure; the timeout path keeps the command
                // retained while its retry is pending.
                Release();
            }
        }

        //资源包都请查，接下来判断是不是可以进入游戏，判断下游戏战场主界面要不要重新下载

        private void AssetUserBundleSuccess(IEvent evt)
        {
            AssetBundleLinsener(false,AssetUserBundleSuccess,AssetUserBundleFaild);      
            // Dispatches the HomeManageAsset scene load, while the full bundle download, if one is
            // needed, continues alongside it.
            dispatcher.Dispatch(RootEvent.LoadLeveScene,"HomeManageAsset");

            // AllAssetLoaded is set by AssetAllBundleSuccess, so a later return home skips the
            // full download.
            if(!RootManageSingleton.Instance().AllAssetLoaded)
            {
                AssetBundleLinsener(true,AssetAllBundleSuccess,AssetAllBundleFaild);
                bundleserver.AssetsBundleAllDownload();
            }else{
                Release();
            }
        }

        private void AssetUserBundleFaild(IEvent evt)
        {
            // downLoadNowErrorCount is a shared static counter. It is also incremented by
            // AssetAllBundleFaild and reset by MovieLoadCommand before its own download.
            AssetBundleManager.downLoadNowErrorCount++;

            if(AssetBundleManager.downLoadNowErrorCount >= AssetBundleManager.downLoadMaxErrorCount)
            {
                AssetBundleLinsener(false,AssetUserBundleSuccess,AssetUserBundleFaild);
                // At the limit a one-button dialog runs OnLoadFaildMoveToTitle, and the command is
                // released without waiting for the button.
                NavigationDialogUtils.OpenCustomMessageBox(CustomDialogUtils.ButtonType.one,string.Empty,LabelUtils.GetLabel("ErrMsg_00000008"),OnLoadFaildMoveToTitle);
                Release();
            }else{
                // Below the limit the user bundle download is requested again at once, with no
                // delay.
                bundleserver.AssetsBundleUserDownload();
            }
        }

        private void AssetAllBundleSuccess(IEvent evt)
        {
            AssetBundleLinsener(false,AssetAllBundleSuccess,AssetAllBundleFaild);
            // Recorded on the root singleton so that later returns home skip
            // AssetsBundleAllDownload.
            RootManageSingleton.Instance().AllAssetLoaded = true;
            Debug.Log("RootManageSingleton.Instance().AllAssetLoaded ");
            NavigationDialogUtils.CloseCustomMessageBox();
            Release();
        }

        private void AssetAllBundleFaild(IEvent evt)
        {
            AssetBundleManager.downLoadNowErrorCount++;

            if(AssetBundleManager.downLoadNowErrorCount >= AssetBundleManager.downLoadMaxErrorCount)
            {
                AssetBundleLinsener(false,AssetAllBundleSuccess,AssetAllBundleFaild);
                NavigationDialogUtils.OpenCustomMessageBox(CustomDialogUtils.ButtonType.one,string.Empty,LabelUtils.GetLabel("ErrMsg_00000008"),OnLoadFaildMoveToTitle);
                Release();
            }else{
                bundleserver.AssetsBundleAllDownload();
            }
        }

        private void OnLoadFaildMoveToTitle()
        {
            // Hides the download indicator, not the loading spinner, before dispatching the title
            // scene.
            LoadingDialogUtils.ActiveDownload(false);
            dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
        }
    }
}
