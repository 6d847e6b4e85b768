using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Play-side service shared by the contexts: the parameters of the race start request and the
    /// result of the last run.
    /// </summary>
    public class PlayService : IPlayService
    {
        [Inject]
        public IEventDispatcher dispatcher { get; set; }

        public PlayResultModel playResult { get; private set; }

        public void palyResultUpdate(PlayResultModel playResult)
        {
            this.playResult = playResult;
        }

        /// <summary>
        /// The runStart request names the course to race: the one home chose, else the debug
        /// setting's.
        /// </summary>
        public KeyValuePair<string, string>[] getPlayUpdataParams()
        {
            CourseInfo course = PlayManageSingleton.Instance().courseInfo;
            return new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string, string>("courseId", course != null ? course.keyName : GamePlayDebug.courseId.ToString())
            };
        }
    }
}
