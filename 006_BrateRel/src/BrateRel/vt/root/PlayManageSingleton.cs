using LitJson;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Data of the race being played, filled from the runStart reply.
    /// </summary>
    public class PlayManageSingleton
    {
        private static PlayManageSingleton instance;

        public PlayManageModel playManageModel = new PlayManageModel();

        /// <summary>
        /// True while the tutorial race runs; play bundles are then loaded without waiting for
        /// the full download.
        /// </summary>
        public bool tutorialIn;

        public static PlayManageSingleton Instance()
        {
            if (instance == null)
            {
                instance = new PlayManageSingleton();
            }
            return instance;
        }

        public void setGamePlayInfo(string json)
        {
            playManageModel = JsonMapper.ToObject<PlayManageModel>(json);
        }

        public void Reset()
        {
            playManageModel = new PlayManageModel();
            tutorialIn = false;
        }
    }
}
