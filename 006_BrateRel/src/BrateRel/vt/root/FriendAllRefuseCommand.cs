/*
 * Asks the data server for "resultBulkDenial" and forwards the reply. Execute starts the indicator
 * on the context view, retains the command and registers get-listeners. Each handler unregisters
 * them, stops the indicator and releases the command, so the command lives until one reply
 * arrives. Success passes the data to the friend service dispatcher as FriendAllRefuseUpdate.
 */
using strange.extensions.command.impl;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;


namespace BrateRel.vt.root
{
    public class FriendAllRefuseCommand : EventBaseCommand
    {
        public FriendAllRefuseCommand ()
        {
        }

        [Inject (ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView {
            get;
            set;
        }

        [Inject]
        public IHomeFriendService service {
            get;
            set;
        }

        public override void Execute ()
        {
            if (NavigationDialogUtils.StartActiveIndicator (contextView.GetComponent<MonoBehaviour>())) {
                Retain ();
                GetDataLinsener (true, SetFriendUpdateSuccess, SetFriendUpdateFaild);
                dataServer.OnGetTableValues ("resultBulkDenial");
            }
        }

        private void SetFriendUpdateSuccess (IEvent evt)
        {

            GetDataLinsener (false, SetFriendUpdateSuccess, SetFriendUpdateFaild);
            NavigationDialogUtils.StopActiveIndicator ();
            service.dispatcher.Dispatch (HomeFriendType.FriendAllRefuseUpdate, evt.data);
            Release();
        }

        private void SetFriendUpdateFaild (IEvent evt)
        {

            GetDataLinsener (false, SetFriendUpdateSuccess, SetFriendUpdateFaild);
            NavigationDialogUtils.StopActiveIndicator ();
            // A result code of -1 leaves the scene unchanged, while any other code loads the title
            // scene before the command is released.
            int _resultCode = (int)evt.data;
            if (_resultCode != -1) {
                dispatcher.Dispatch (SceneLoadEvent.LoadTitleScene);
            }
            Release();
        }
    }
}
