/*
 * Plain data holders for car state: tap counters and limits, the speed-boost gauge, physics and
 * battery parameters, and per-item details. The fields carry no logic. Explicit fields start at
 * zero, false or LandingFlag.MISS, except isGeugeClean, which starts true. The auto-properties
 * start at their defaults.
 */
using UnityEngine;

namespace BrateRel.vt.root
{
    public class StableInfo
    {
        /// <summary>
        /// The four tap counts pair with the four limits below by colour or grade.
        /// </summary>
        public int blueTapCount = 0;
        public int niceTapCount = 0;
        public int yellowTapCount = 0;
        public int redTapCount = 0;

        public float blueTapLimit = 0.0f;
        public float niceTapLimit = 0.0f;
        public float yellowTapLimit = 0.0f;
        public float redTapLimit = 0.0f;

        public bool isTap = false;

        public int tapGaugeCurrentVaule = 0;
        public int tapGaugeMaxVaule = 0;

        /// <summary>
        /// A landing starts as a miss until something records a better result.
        /// </summary>
        public LandingFlag landingFlag = LandingFlag.MISS;

        public int tapGaugeUnit = 0;
        public int tapGaugeUnitTemp = 0;
    }

    public class SpeedBoostInfo
    {
        public float geugeMaxValue = 0.0f;
        public float geugeCurrentValue = 0.0f;
        /// <summary>
        /// Starts true while the gauge value is still zero.
        /// </summary>
        public bool isGeugeClean = true;

        public int boostNum = 0;
    }

	public class CarParameters {
			public float carMass { get; set; }
			public float gravityScale { get; set; }
			public float carLinearDrag { get; set; }
			public float carAngularDrag { get; set; }
			public float defaultAcceleration { get; set; }
			public float defaultAccelerate { get; set; }
			public float defaultMaxAcceleration { get; set; }
			public float defaultMaxAccelerate { get; set; }
			public float curveMaxAcceleration { get; set; }

			public float batteryMaxValue { get; set; }
			public float batteryRegeneration { get; set; }

			public CarParameters() {
			}
	}

	public class ItemDetailInfo {
			public bool isUsed { get; set; }
			public string itemID { get; set; }
			public float itemDurationTime { get; set; }
			public float itemParameter { get; set; }

			public ItemDetailInfo() {
			}
	}
}
