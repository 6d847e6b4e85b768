/*
 * Holds a car's battery, skill gauge, durability and item-effect values as plain public fields
 * with no behavior; the current skill value and both gauge percentages start at zero.
 */
using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Car Parameterのデータクラス
    /// </summary>
    public class CarUIParameter
    {
        public MachineSkillType machineSkillType;
        public float batteryUsingUnit = 2f;
        public float batteryMaxValue = 2000f;
        /// <summary>
        /// Starts equal to batteryMaxValue, so a new instance begins with a full battery.
        /// </summary>
        public float batteryCurrenValue = 2000f;
        public float skillUsigUnit = 1f;
        public float skillMaxValue = 100f;
        public float skillCurrentValue;
        public float skillGaugePersent;
        public float skillGaugePersentTemp;
        public float skillGaugeAddSpeed = 0.0013f;
        public float durabilityMaxValue = 100f;
        public float durabilityCurrenValue = 100f;
        public float itemEffectCurrentTime;

    }
}
