/*
 * Holds the main and NPC car data for a race and fills it from server replies. Each setter writes
 * into the main or NPC instance, chosen by its flag or by which method is called, and converts the
 * server values to floats. Tap counts and shop items are read from PlayManageSingleton's
 * playManageModel, so that model must be filled before SetCarParameters or SetItemInfoList runs.
 * CarContextViewBase hands these objects to the car views and looks up the gear item in
 * itemInfoList.
 */
using System.Collections.Generic;

namespace BrateRel.vt.root
{
    /// <summary>
    /// The race's cars as the runStart reply gives them: parameters, machine and part skills and
    /// tap counts of the main car (and of the NPC car), and the shop items taken into the race.
    /// </summary>
    public class CarModel
    {
        /// <summary>
        /// Both cars' objects always exist, even in a race without an NPC, so the setters need no
        /// null check.
        /// </summary>
        public CarParameter mainCarParameter = new CarParameter();
        public CarParameter npcCarParameter = new CarParameter();
        public StableInfo mainStableInfo = new StableInfo();
        public StableInfo npcStableInfo = new StableInfo();
        public List<ItemDetailInfo> itemInfoList = new List<ItemDetailInfo>();

        /// <summary>
        /// Physics and battery (it runs out after 1000 updates, 500 with the accelerator held);
        /// the run: rolling speed and acceleration (downMaxSpeed, downSpeedUnit), the accelerator's
        /// speed and acceleration (defaultRunSpeed, defaultRunPower) and the corner speed.
        /// </summary>
        public void SetCarParameters(CarParameterInfo info, bool isMain)
        {
            // The flag picks which car's object is overwritten; the other car's object is left as
            // it is.
            CarParameter parameter = isMain ? mainCarParameter : npcCarParameter;
            parameter.carMass = (float)info.carMass;
            parameter.gravityScale = (float)info.gravityScale;
            parameter.carLinearDrag = (float)info.carLinearDrag;
            parameter.carAngularDrag = (float)info.carAngularDrag;
            parameter.batteryMaxValue = (float)info.batteryMaxValue;
            parameter.batteryRegeneration = (float)info.batteryRegeneration;
            // Example: batteryMaxValue 500 gives a using unit of 0.5.
            parameter.batteryUsingUnit = (float)info.batteryMaxValue / 1000f;
            // The server's names map crosswise: defaultAcceleration becomes the rolling top speed
            // and defaultAccelerate its acceleration, while the Max pair feeds the accelerator.
            parameter.downMaxSpeed = (float)info.defaultAcceleration;
            parameter.downSpeedUnit = (float)info.defaultAccelerate;
            parameter.defaultRunSpeed = (float)info.defaultMaxAcceleration;
            parameter.defaultRunPower = (float)info.defaultMaxAccelerate;
            parameter.maxCornerBoostSpeed = (float)info.defaultCornerSpeed;
            TapInfo tap = isMain ? PlayManageSingleton.Instance().playManageModel.carInfoObject.tapInfoObject : PlayManageSingleton.Instance().playManageModel.npcInfoObject.tapInfoObject;
            StableInfo stable = isMain ? mainStableInfo : npcStableInfo;
            // Without tap info, the stable object keeps the counts it already had.
            if (tap != null)
            {
                stable.blueTapCount = tap.blueTapCount;
                stable.niceTapCount = tap.niceTapCount;
                stable.yellowTapCount = tap.yellowTapCount;
                stable.redTapCount = tap.redTapCount;
                stable.tapGaugeUnit = tap.tapUnit;
            }
        }

        public void SetCarSkillInfo(CarSkillInfo skill)
        {
            SetSkill(mainCarParameter, skill);
        }

        public void SetNpcCarSkillInfo(CarSkillInfo skill)
        {
            SetSkill(npcCarParameter, skill);
        }

        /// <summary>
        /// Each part skill is "kind,value": the value is added to the PartSkillPara member the
        /// kind names.
        /// </summary>
        public void SetPartSkillInfo(List<string> partSkillList, bool isMain)
        {
            // A fresh object is made on each call, so a second call replaces the earlier sums
            // instead of adding to them; a null list leaves every member at its default.
            PartSkillPara para = new PartSkillPara();
            if (partSkillList != null)
            {
                foreach (string skill in partSkillList)
                {
                    // Example: "X,2" and "X,3" together add 5 to the member named X. An entry with
                    // an unknown kind, no comma or a value that is not an integer is skipped.
                    string[] pair = skill.Split(',');
                    System.Reflection.FieldInfo field = typeof(PartSkillPara).GetField(pair[0]);
                    int value;
                    if (field != null && pair.Length > 1 && int.TryParse(pair[1], out value))
                    {
                        field.SetValue(para, (int)field.GetValue(para) + value);
                    }
                }
            }
            (isMain ? mainCarParameter : npcCarParameter).partSkillPara = para;
        }

        /// <summary>
        /// The race's shop items from the coefficients of the runStart reply.
        /// </summary>
        public void SetItemInfoList()
        {
            // Cleared first so a second call does not duplicate items; with no coefficient or no
            // item list, the race has no items.
            itemInfoList.Clear();
            Coefficient coefficient = PlayManageSingleton.Instance().playManageModel.gameCoefficientObject;
            if (coefficient == null || coefficient.usedItemDetailInfo == null)
            {
                return;
            }
            foreach (UsedItemDetailInfo used in coefficient.usedItemDetailInfo)
            {
                itemInfoList.Add(new ItemDetailInfo
                {
                    isUsed = used.isUsed == 1,
                    itemID = used.itemID,
                    itemDurationTime = (float)used.itemDurationTime,
                    itemParameter = (float)used.itemParameter
                });
            }
        }

        private static void SetSkill(CarParameter parameter, CarSkillInfo skill)
        {
            // A null skill leaves the earlier skill values in place.
            if (skill == null)
            {
                return;
            }
            // A null or empty type string maps to None instead of being parsed.
            parameter.machineSkillType = string.IsNullOrEmpty(skill.machineSkillType) ? MachineSkillType.None : EnumUtils.ParseEnum<MachineSkillType>(skill.machineSkillType);
            parameter.passiveSkillType = string.IsNullOrEmpty(skill.passiveSkillType) ? PassiveSkillType.None : EnumUtils.ParseEnum<PassiveSkillType>(skill.passiveSkillType);
            parameter.machineSkillSpeedFactor = (float)skill.machineSkillSpeedFactor;
            parameter.machineSkillEffectFactor = (float)skill.machineSkillEffectFactor;
            parameter.machineSkillContinuanceTime = (float)skill.machineSkillContinuanceTime;
            parameter.machineSkillContinuanceTimeFactor = (float)skill.machineSkillContinuanceTimeFactor;
            parameter.machineSkillMaxValue = (float)skill.machineSkillMaxValue;
            parameter.machineSkillRegeneration = (float)skill.machineSkillRegeneration;
            // The duration is filled from the continuance time, not from a separate server value.
            parameter.machineSkillDuration = (float)skill.machineSkillContinuanceTime;
            parameter.passiveSkillEffectFactor = (float)skill.passiveSkillEffectFactor;
        }
    }
}
