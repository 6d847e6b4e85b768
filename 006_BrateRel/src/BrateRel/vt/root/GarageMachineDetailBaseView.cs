/*
 * Caches the UI references of the garage car detail panel and works out a machine's level cap for
 * subclasses. The serialized carPram group holds the text, image and transform slots.
 * initMachineDetailView fills any slot left empty by finding a fixed child path under
 * RootBaseModel.GarageCarDetailCanvas, so it has to run before a subclass writes values into those
 * slots. getMachineMaxLevel reads the master rarity table held by HomeManageSingleton and adds the
 * machine's exceed bonus.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;

namespace BrateRel.vt.root
{
    public class GarageMachineDetailBaseView : GarageBaseView {

        /// <summary>
        /// Serialized so the slots can be wired in the inspector; a slot left unassigned is
        /// resolved at run time by initMachineDetailView.
        /// </summary>
        [SerializeField]
        protected GarageMachineDetailBaseView.CarPram carPram;

        /// <summary>
        /// Marked Serializable so Unity shows and stores these fields inside the owning view's
        /// inspector.
        /// </summary>
        [System.Serializable]
        protected class CarPram
        {
            public Image carIcon;
            public Image racerIcon;
            public Text racerName;
            /// <summary>
            /// Parent of the rarity star objects, looked up as a plain Transform rather than a
            /// component.
            /// </summary>
            public Transform rareStart;
            public Text Level;
            public Text type;
            public Text machineName;
            public Text machineSkillName;
            public Text description;
            public Text SkillTime;
            public Text weightPram;
            public Text speed;
            public Text maxSpeed;
            public Text power;
            public Text maxPower;
            public Text fuel;
            public Text cornering;
            public Text weight;
            /// <summary>
            /// Parent transform of the stat graph, also kept as a Transform and not a component.
            /// </summary>
            public Transform graph;
        }

        /// <summary>
        /// Each slot is checked for null first, so a reference assigned in the inspector is never
        /// overwritten, and calling this again only repeats the checks. Icon, racer, type and
        /// description come from the left window; name, level, skill, weight and the stat numbers
        /// come from the right StatusWindow.
        /// </summary>
        protected void initMachineDetailView()
        {
            if (carPram.carIcon == null)
            {
                carPram.carIcon = RootBaseModel.GarageCarDetailCanvas.FindChild("Offset/BackGround/Windows/Left/Window/Mask/Icon").GetComponent<Image>();
            }
            if (carPram.racerIcon == null)
            {
                carPram.racerIcon = RootBaseModel.GarageCarDetailCanvas.FindChild("Offset/BackGround/Windows/Left/Window/Racer").GetComponent<Image>();
            }
            if (carPram.racerName == null)
            {
                // The racer name is a child of the Racer node found just above, so both lookups
                // share the same path prefix.
                carPram.racerName = RootBaseModel.GarageCarDetailCanvas.FindChild("Offset/BackGround/Windows/Left/Window/Racer/Name").GetComponent<Text>();
            }
            if (carPram.type == null)
            {
                carPram.type = RootBaseModel.GarageCarDetailCanvas.FindChild("Offset/BackGround/Windows/Left/Window/Type").GetComponent<Text>();
            }
            if (carPram.description == null)
            {
                carPram.description = RootBaseModel.GarageCarDetailCanvas.FindChild("Offset/BackGround/Windows/Left/InfoWindow/Text").GetComponent<Text>();
            }
            if (carPram.rareStart == null)
            {
                carPram.rareStart = RootBaseModel.GarageCarDetailCanvas.FindChild("Offset/BackGround/Windows/Right/StatusWindow/BackGround/Machine/Rare");
            }
            if (carPram.machineName == null)
            {
                carPram.machineName = RootBaseModel.GarageCarDetailCanvas.FindChild("Offset/BackGround/Windows/Right/StatusWindow/BackGround/Name/Text").GetComponent<Text>();
            }
            if (carPram.Level == null)
            {
                carPram.Level = RootBaseModel.GarageCarDetailCanvas.FindChild("Offset/BackGround/Windows/Right/StatusWindow/BackGround/Level/Pram").GetComponent<Text>();
            }
            if (carPram.machineSkillName == null)
            {
                carPram.machineSkillName = RootBaseModel.GarageCarDetailCanvas.FindChild("Offset/BackGround/Windows/Right/StatusWindow/BackGround/Skill/Value").GetComponent<Text>();
            }
            if (carPram.SkillTime == null)
            {
                carPram.SkillTime = RootBaseModel.GarageCarDetailCanvas.FindChild("Offset/BackGround/Windows/Right/StatusWindow/BackGround/SkillTime/Value").GetComponent<Text>();
            }
            if (carPram.weightPram == null)
            {
                carPram.weightPram = RootBaseModel.GarageCarDetailCanvas.FindChild("Offset/BackGround/Windows/Right/StatusWindow/BackGround/Weight/Pram").GetComponent<Text>();
            }
            if (carPram.maxSpeed == null)
            {
                // The six stat numbers sit under GraphBackGround beside the Graph node, while
                // name, level, skill and weight sit under BackGround.
                carPram.maxSpeed = RootBaseModel.GarageCarDetailCanvas.FindChild("Offset/BackGround/Windows/Right/StatusWindow/GraphBackGround/MaxSpeed/Pram").GetComponent<Text>();
            }
            if (carPram.speed == null)
            {
                carPram.speed = RootBaseModel.GarageCarDetailCanvas.FindChild("Offset/BackGround/Windows/Right/StatusWindow/GraphBackGround/Speed/Pram").GetComponent<Text>();
            }
            if (carPram.power == null)
            {
                carPram.power = RootBaseModel.GarageCarDetailCanvas.FindChild("Offset/BackGround/Windows/Right/StatusWindow/GraphBackGround/Power/Pram").GetComponent<Text>();
            }
            if (carPram.maxPower == null)
            {
                carPram.maxPower = RootBaseModel.GarageCarDetailCanvas.FindChild("Offset/BackGround/Windows/Right/StatusWindow/GraphBackGround/MaxPower/Pram").GetComponent<Text>();
            }
            if (carPram.cornering == null)
            {
                carPram.cornering = RootBaseModel.GarageCarDetailCanvas.FindChild("Offset/BackGround/Windows/Right/StatusWindow/GraphBackGround/Cornering/Pram").GetComponent<Text>();
            }
            if (carPram.fuel == null)
            {
                carPram.fuel = RootBaseModel.GarageCarDetailCanvas.FindChild("Offset/BackGround/Windows/Right/StatusWindow/GraphBackGround/Fuel/Pram").GetComponent<Text>();
            }
            if (carPram.graph == null)
            {
                carPram.graph = RootBaseModel.GarageCarDetailCanvas.FindChild("Offset/BackGround/Windows/Right/StatusWindow/GraphBackGround/Graph");
            }
        }

        /// <summary>
        /// Takes the maxLevel of the rarity row matching the machine's rarity and adds five levels
        /// per exceedCnt. Example: a row with maxLevel 40 and exceedCnt 2 gives 40 + 2 * 5 = 50.
        /// With exceedCnt 0 the row's maxLevel is returned unchanged.
        /// </summary>
        protected int getMachineMaxLevel(AllMachine BaseMachine)
        {
            int maxLevel = 0;

            // The table is read from the singleton on every call; nothing is cached here.
            List<RarityInfo> rarityList = HomeManageSingleton.Instance().homeManageModel.masterModel.machineComposeParam.machineRarityList;
            // FirstOrDefault stops at the first match, so if the table holds two rows with the
            // same rarity, the earlier row wins.
            maxLevel = rarityList.FirstOrDefault(x => x.rarity == BaseMachine.rarity).maxLevel + BaseMachine.exceedCnt * 5;
            return maxLevel;
        }
    }
}
