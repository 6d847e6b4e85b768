using System.Collections.Generic;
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

        /// <summary>
        /// The kind of race, the course and (for an event race) the event home chose.
        /// </summary>
        public PlayModelType playModelType = PlayModelType.Normal;
        public CourseInfo courseInfo;
        public EventInfo eventInfo;

        /// <summary>
        /// The shop items ("1" gear, "2" putty, "3" chip) taken into the race.
        /// </summary>
        public Dictionary<string, bool> gainItemInfoDic = new Dictionary<string, bool>();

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
