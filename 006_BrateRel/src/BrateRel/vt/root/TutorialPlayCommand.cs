using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Starts the tutorial race with the name the player entered (TutorialMediaCmdEvent.LoadPlayScene,
    /// the name in its data): a name is saved as the player's nickname first, an empty one (the
    /// skipped name entry) is not; then the race loads as from home and the tutorial loop starts.
    /// </summary>
    public class TutorialPlayCommand : EventBaseCommand
    {
        private KeyValuePair<string, string>[] parameters;

        public override void Execute()
        {
            Retain();
            string userName = evt.data as string;
            if (string.IsNullOrEmpty(userName))
            {
                StartRace();
                return;
            }
            parameters = new KeyValuePair<string, string>[] { new KeyValuePair<string, string>("userName", userName) };
            SetDataLinsener(true, OnNameSaved, OnNameFaild);
            dataServer.OnSetTableValues("changeNickname", parameters);
        }

        private void OnNameSaved(IEvent evt)
        {
            SetDataLinsener(false, OnNameSaved, OnNameFaild);
            StartRace();
        }

        /// <summary>
        /// A timeout (-1) sends the name again; any other failure goes back to the title.
        /// </summary>
        private void OnNameFaild(IEvent evt)
        {
            if ((int)evt.data == -1)
            {
                dataServer.OnSetTableValues("changeNickname", parameters);
                return;
            }
            SetDataLinsener(false, OnNameSaved, OnNameFaild);
            dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
            Release();
        }

        private void StartRace()
        {
            dispatcher.Dispatch(SceneLoadEvent.LoadPlayScene);
            dispatcher.Dispatch(TutorialEvent.PLAY_LOOP);
            Release();
        }
    }
}
