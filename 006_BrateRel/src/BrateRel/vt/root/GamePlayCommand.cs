/*
 * Starts a play session. It posts the parameters built by the play service as runStart and stores
 * the returned JSON in the play singleton. If the map is flagged unplayable it shows an error
 * dialog; otherwise it unloads the home bundles and downloads the play bundles. Once the play
 * bundles arrive it dispatches the PlayManage scene load and the play loop event. Timeouts resend
 * runStart, and other failures return to the title scene.
 */
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
    public class GamePlayCommand : EventBaseCommand
    {

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IPlayService PlayService { get; set; }

        /// <summary>
        /// Kept so that a timeout retry resends exactly the parameters of the first request.
        /// </summary>
        private KeyValuePair<string, string>[] updataPamas;

        public GamePlayCommand()
        {
        }

        public override void Execute()
        {
             

            Retain();
       
			LoadingDialogUtils.ActiveLoading(true);

            SetDataLinsener(true, getMapDataResponseSuccess, getMapDataResponseFaild);

            updataPamas = PlayService.getPlayUpdataParams();

            dataServer.OnSetTableValues("runStart", updataPamas);
        }



        public void getMapDataResponseSuccess(IEvent evt)
        {
            SetDataLinsener(false, getMapDataResponseSuccess, getMapDataResponseFaild);

			PlayManageSingleton.Instance().setGamePlayInfo(evt.data.ToString());

            // When isPlayFlag is 0, no bundles are downloaded, and the dialog's single button runs
            // ReturnTitle.
            if (PlayManageSingleton.Instance().playManageModel.mapInfoObject.isPlayFlag == 0)
            {
				string ErrMsg_00000003 = LabelUtils.GetLabel("ErrMsg_00000003");
				string ErrMsg_00000004 = LabelUtils.GetLabel("ErrMsg_00000004");

				NavigationDialogUtils.OpenCustomMessageBox(CustomDialogUtils.ButtonType.one,ErrMsg_00000003,ErrMsg_00000004,ReturnTitle);
            }
            else
            {
                AssetPlayBundleLinsener(true, AssetMapBundleSuccess, AssetMapBundleFaild);

                // The home bundles are unloaded before the play bundle download starts.
                AssetBundleManager.UnloadHomeAssets();
                bundleserver.AssetsBundlePlayDownload();
            }
        }

        public void ReturnTitle()
        {
			LoadingDialogUtils.ActiveLoading(false);
			dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
        }

        public void getMapDataResponseFaild(IEvent evt)
        {

            int code = (int)evt.data;

            // A -1 code resends runStart and returns early, so the command stays retained and the
            // listeners stay attached for the retry's result.
            if (code == -1)
            {
                dataServer.OnSetTableValues("runStart", updataPamas);
                return;
            }
            else
            {
                SetDataLinsener(false, getMapDataResponseSuccess, getMapDataResponseFaild);
                dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
                LoadingDialogUtils.ActiveLoading(false);

            }

            Release();
        }


        private void AssetMapBundleSuccess(IEvent evt)
        {
            AssetPlayBundleLinsener(false, AssetMapBundleSuccess, AssetMapBundleFaild);

            dispatcher.Dispatch(RootEvent.LoadLeveScene, "PlayManage");
            // The scene load is dispatched before PLAY_LOOP, and both are sent in the same
            // callback.
            dispatcher.Dispatch(GameEvent.PLAY_LOOP);

            Release();
        }

        private void AssetMapBundleFaild(IEvent evt)
        {
			LoadingDialogUtils.ActiveLoading(false);
            AssetPlayBundleLinsener(false, AssetMapBundleSuccess, AssetMapBundleFaild);
			
			dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
            Release();
        }
    }
}
