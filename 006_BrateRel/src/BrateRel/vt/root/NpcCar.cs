namespace BrateRel.vt.root
{
    /// <summary>
    /// The NPC car's own gauges in an NPC race: its boost gauge fills from pickups and
    /// obstacles and empties while it boosts; its battery refills from battery pickups.
    /// </summary>
    public class NpcCar
    {
        private CarView carView;

        public int boostGauge;
        public float battery;

        public NpcCar(CarView carViewObject)
        {
            carView = carViewObject;
            battery = carView.carParameter.batteryMaxValue;
        }

        public void checkNpcBoostButtonOn(NpcBoostType type, int value)
        {
            if (type == NpcBoostType.NpcObstacleOn)
            {
                boostGauge++;
            }
        }

        public void addNpcBoostButtonOn(int value)
        {
            boostGauge += value;
        }

        public void addBatteryNpcBoostSkill(int value)
        {
            battery = UnityEngine.Mathf.Min(carView.carParameter.batteryMaxValue, battery + value);
        }

        public void OnNPCReductionBoost()
        {
            if (boostGauge > 0)
            {
                boostGauge--;
            }
        }

        public void reduceBatteryNpcBoostSkill()
        {
            battery -= carView.carParameter.batteryUsingUnit;
            if (battery <= 0f && carView.carOverType == CarGameOverType.None)
            {
                carView.carOverType = CarGameOverType.CarBatteryEmpty;
                carView.carState = CarState.CarReadyStop;
            }
        }

        public void distanceNpcBoostButtonOn()
        {
        }

        public void npcCarEnterCornering()
        {
        }
    }
}
