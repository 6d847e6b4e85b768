/*
 * Fills the machine detail canvas from a GarageMachineDetailModel and hands input back to the
 * screen it was opened from. InitMachineDetailViewData picks its data by FromMachieType. The
 * library passes a UserMachine, shown at level 1 with empty level text; any other origin passes an
 * owned AllMachine, whose values grow with its level. Both paths go through ShowMachine for the
 * header and ShowParams for the numbers. The origin is kept in fromType, so OnCloseDetail can call
 * the static EnableFrom, which maps each origin to the canvas whose raycaster it turns back on.
 */
using UnityEngine.UI;

namespace BrateRel.vt.root
{
    /// <summary>
    /// A machine's detail: an owned machine (its level, limit breaks and parameters at that level)
    /// or, from the library, the machine of the collection.
    /// </summary>
    public class GarageMachineDetailView : GarageMachineDetailBaseView
    {
        /// <summary>
        /// Set by each InitMachineDetailViewData and read only by OnCloseDetail.
        /// </summary>
        private GarageDetailType fromType;

        internal void init()
        {
            initMachineDetailView();
        }

        public void InitMachineDetailViewData(GarageMachineDetailModel detailModel)
        {
            fromType = detailModel.FromMachieType;
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarDetailCanvas, true);
            // The library path shows the machine's base values with no level growth.
            if (fromType == GarageDetailType.MachineLibaryView)
            {
                UserMachine machine = detailModel.userMachine;
                ShowMachine(machine.machineId, machine.name, machine.racerName, machine.machineSkillName, machine.description, machine.rarity, 1, string.Empty);
                ShowParams(machine.maxSpeed, machine.maxTapSpeed, machine.accelerate, machine.maxTapAccelerate, machine.cornering, machine.batteryFuel, machine.weight);
            }
            else
            {
                AllMachine machine = detailModel.detailMachine;
                int level = machine.level;
                ShowMachine(machine.machineId, machine.name, machine.racerName, machine.machineSkillName, machine.description, machine.rarity, level, level + "/" + getMachineMaxLevel(machine));
                // Each value is the base value plus its cv value times the level. For example, a
                // maxSpeed of 100, a cvMaxSpeed of 2 and level 10 give 120. By argument position,
                // maxSpeed fills the speed text and maxTapSpeed fills the maxSpeed text. Likewise,
                // accelerate fills power and maxTapAccelerate fills maxPower.
                ShowParams(machine.maxSpeed + machine.cvMaxSpeed * level, machine.maxTapSpeed + machine.cvMaxTapSpeed * level,
                    machine.accelerate + machine.cvAccelerate * level, machine.maxTapAccelerate + machine.cvMaxTapAccelerate * level,
                    machine.cornering + machine.cvCornering * level, machine.batteryFuel + machine.cvBatteryFuel * level, machine.weight + machine.cvWeight * level);
            }
        }

        void ShowMachine(string machineId, string name, string racer, string skill, string description, int rarity, int level, string levelText)
        {
            carPram.carIcon.sprite = RootManageSingleton.Instance().GetCarSprite(machineId, "sprite", (int)PartType.Machine);
            carPram.machineName.text = name;
            carPram.racerName.text = racer;
            carPram.machineSkillName.text = skill;
            carPram.description.text = description;
            carPram.Level.text = levelText;
            // Star i shows when rarity is at least i. Rarity 3 lights Star1 to Star3, rarity 0
            // lights none, and anything above 5 lights all five.
            for (int i = 1; i <= 5; i++)
            {
                ComponentUtils.SetActiveTransform(carPram.rareStart.FindChild("Star" + i), rarity >= i);
            }
        }

        void ShowParams(double speed, double maxSpeed, double power, double maxPower, double cornering, double fuel, double weight)
        {
            // ToString is called with no format, so values from the level growth are shown with
            // all their decimal digits.
            carPram.speed.text = speed.ToString();
            carPram.maxSpeed.text = maxSpeed.ToString();
            carPram.power.text = power.ToString();
            carPram.maxPower.text = maxPower.ToString();
            carPram.cornering.text = cornering.ToString();
            carPram.fuel.text = fuel.ToString();
            carPram.weightPram.text = weight.ToString();
        }

        /// <summary>
        /// Closes the detail; the screen it was opened from takes input again.
        /// </summary>
        public void OnCloseDetail()
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarDetailCanvas, false);
            EnableFrom(fromType);
        }

        /// <summary>
        /// Static, so other views can give input back to an origin the same way. Several origins
        /// share one canvas, such as the two library types or the three parts list types. None and
        /// PartsSaleView match no case, so the canvas stays null and nothing is enabled.
        /// </summary>
        public static void EnableFrom(GarageDetailType from)
        {
            UnityEngine.Transform canvas = null;
            switch (from)
            {
                case GarageDetailType.MachineChangeView: canvas = RootBaseModel.GarageCarMainSelectCanvas; break;
                case GarageDetailType.MachineSaleView:
                case GarageDetailType.MachineMainCompose: canvas = RootBaseModel.GarageCarSaleComposeListCanvas; break;
                case GarageDetailType.MachineMatCompose: canvas = RootBaseModel.GarageCarComposMatSelectCanvas; break;
                case GarageDetailType.MachineLimitView: canvas = RootBaseModel.GarageCarLimitCanvas; break;
                case GarageDetailType.MachineLibaryView:
                case GarageDetailType.PartsLibaryView: canvas = RootBaseModel.GarageLibraryCanvas; break;
                case GarageDetailType.PartsChangeView:
                case GarageDetailType.PartsListView:
                case GarageDetailType.PartsSellListView: canvas = RootBaseModel.GarageCommonSelectCanvas; break;
                case GarageDetailType.PartsComposeView:
                case GarageDetailType.PartsComposeSelectView: canvas = RootBaseModel.GaragePartComposeMatSelectCanvas; break;
            }
            if (canvas != null)
            {
                canvas.GetComponent<GraphicRaycaster>().enabled = true;
            }
        }
    }
}
