using System.Collections.Generic;
using LitJson;
using UnityEngine;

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
        public Dictionary<string, bool> gainItemInfoDic = NoItems();

        public PassiveSkillView passiveSkillView = new PassiveSkillView();

        /// <summary>
        /// What the race ended with: the bonus items got and the result handed to the result scene.
        /// </summary>
        public List<BonusItemInfo> acquisitionItem = new List<BonusItemInfo>();
        public PlayResultModel PlayManageResult;

        /// <summary>
        /// The race's car objects and the map's holders of stored and unused segments and items.
        /// </summary>
        public GameObject PlayMainCarModelGb;
        public GameObject PlayNPCCarModelGb;
        public Transform TempSegementList;
        public Transform TempItemList;
        public Transform UnUseMapNode;
        public Transform UnUseItemList;

        /// <summary>
        /// The difficulty level reached, and the flags the map's next node reads: a bonus section
        /// (levelUp), a corner (curveIn), the goal reached (goalIn) on a course that has one
        /// (playGoalMap).
        /// </summary>
        public int Level = 1;
        public bool levelUp;
        public bool curveIn;
        public bool goalIn;
        public bool playGoalMap = true;

        public static PlayManageSingleton Instance()
        {
            if (instance == null)
            {
                instance = new PlayManageSingleton();
            }
            return instance;
        }

        /// <summary>
        /// Takes the runStart reply and starts the race's state afresh. Without a course chosen by
        /// home, the course is the one the runStart request named.
        /// </summary>
        public void setGamePlayInfo(string json)
        {
            playManageModel = JsonMapper.ToObject<PlayManageModel>(json);
            if (courseInfo == null)
            {
                courseInfo = new CourseInfo(GamePlayDebug.courseId.ToString(), 0, (int)CourseType.Normal, 0);
            }
            CarSkillInfo skill = playManageModel.carInfoObject.skillInfoObject;
            passiveSkillView = new PassiveSkillView();
            if (skill != null && !string.IsNullOrEmpty(skill.passiveSkillType))
            {
                passiveSkillView.passiveSkillType = EnumUtils.ParseEnum<PassiveSkillType>(skill.passiveSkillType);
                passiveSkillView.passiveCoefficient = (float)skill.passiveSkillEffectFactor;
            }
            acquisitionItem = new List<BonusItemInfo>();
            Level = 1;
            levelUp = curveIn = goalIn = false;
            playGoalMap = playManageModel.mapInfoObject.goalMileage > 0;
        }

        /// <summary>
        /// IsSetGoal: the course has a goal; IsRunGoalPosx / IsRunGoalMileage: the position or
        /// mileage given reached it (both count in the course's x units).
        /// </summary>
        public bool checkGoalMap(float mileage, checkGoalType type)
        {
            int goal = playManageModel.mapInfoObject.goalMileage;
            return goal > 0 && (type == checkGoalType.IsSetGoal || mileage >= goal);
        }

        private static Dictionary<string, bool> NoItems()
        {
            return new Dictionary<string, bool> { { "1", false }, { "2", false }, { "3", false } };
        }

        public void Reset()
        {
            playManageModel = new PlayManageModel();
            tutorialIn = false;
            playModelType = PlayModelType.Normal;
            courseInfo = null;
            eventInfo = null;
            gainItemInfoDic = NoItems();
            PlayManageResult = null;
        }
    }
}
