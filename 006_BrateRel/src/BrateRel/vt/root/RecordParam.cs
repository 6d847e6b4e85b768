/*
 * Holds the results of one play record as public fields: times, scores, distance and action
 * counts, an end flag and the bonus items acquired.
 */
using UnityEngine;
using System.Collections.Generic;
using Telravel.Http;
using Telravel.Unity.Http;


namespace BrateRel.vt.root
{
    /// <summary>
    /// Recordのデータクラス
    /// </summary>
    public class RecordParam
    {
        public int Level;
        public float totalTime;
        public bool getBonusFlag;
        public float targetTime;
        public float playTime;
        public int playScore;
        public int bestScore;
        public int mileage;
        public int medal;
        public int batteryNum;
        public int niceLandingNum;
        public float jumpMaxMileage;
        public int runMaxSpeed;
        public int bountScore;
        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public string endFlag = string.Empty;
        /// <summary>
        /// Created empty with each instance, so items can be added without a null check.
        /// </summary>
        public List<BonusItemInfo> acquisitionItem = new List<BonusItemInfo>();
    }
}
