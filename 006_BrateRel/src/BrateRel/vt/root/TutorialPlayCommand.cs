using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Starts the tutorial race with the name the player entered (TutorialMediaCmdEvent.LoadPlayScene,
    /// the name in its data): a name is saved as the player's nickname first, an empty one (the
    /// skipped name entry) is not; then the player's data (profile, cars, master data the race
    /// result shows) is fetched, and the race loads as from home, marked as the tutorial's, with the
    /// tutorial loop started.
    /// </summary>
    public class TutorialPlayCommand : EventBaseCommand
    {
        private string table;
        private KeyValuePair<string, string>[] parameters;

        public override void Execute()
        {
            Retain();
            SetDataLinsener(true, OnDataSuccess, OnDataFaild);
            string userName = evt.data as string;
            if (string.IsNullOrEmpty(userName))
            {
                GetInitialData();
            }
            else
            {
                Send("changeNickname", new KeyValuePair<string, string>("userName", userName));
            }
        }

        private void GetInitialData()
        {
            Send("getInitialData", new KeyValuePair<string, string>("appVersion", ECPNCheck.mobleNowVersion));
        }

        private void Send(string table, KeyValuePair<string, string> parameter)
        {
            this.table = table;
            parameters = new KeyValuePair<string, string>[] { parameter };
            dataServer.OnSetTableValues(table, parameters);
        }

        private void OnDataSuccess(IEvent evt)
        {
            if (table == "changeNickname")
            {
                GetInitialData();
                return;
            }
            SetDataLinsener(false, OnDataSuccess, OnDataFaild);
            HomeManageSingleton.Instance().SetHomeManageModelJson(evt.data.ToString());
            TutorialManageView.Tutorial = true;
            PlayManageSingleton.Instance().tutorialIn = true;
            dispatcher.Dispatch(SceneLoadEvent.LoadPlayScene);
            dispatcher.Dispatch(TutorialEvent.PLAY_LOOP);
            Release();
        }

        /// <summary>
        /// A timeout (-1) sends the request again; any other failure goes back to the title.
        /// </summary>
        private void OnDataFaild(IEvent evt)
        {
            if ((int)evt.data == -1)
            {
                dataServer.OnSetTableValues(table, parameters);
                return;
            }
            SetDataLinsener(false, OnDataSuccess, OnDataFaild);
            dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
            Release();
        }
    }
}
