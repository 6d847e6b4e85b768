using System.Collections.Generic;
using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// The NPC car's own gauges and moves in an NPC race: its boost gauge fills from pickups and
    /// obstacles, and while the player leads it by the PlayerDistance boost parameter a filled
    /// gauge starts a boost of the NPC's boost time; at each curve it corners by its cornering
    /// odds (percent): off the course, a plain turn, or a perfect one with a corner boost of that
    /// time. Its battery refills from battery pickups.
    /// </summary>
    public class NpcCar
    {
        private CarView carView;
        private int curveIndex;

        public int boostGauge;
        public float battery;

        public NpcCar(CarView carViewObject)
        {
            carView = carViewObject;
            battery = carView.carParameter.batteryMaxValue;
        }

        private static NPCCarInfo Info
        {
            get { return PlayManageSingleton.Instance().playManageModel.npcInfoObject; }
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
            battery = Mathf.Min(carView.carParameter.batteryMaxValue, battery + value);
        }

        /// <summary>
        /// A boost (or corner boost) lasts its gauge's seconds.
        /// </summary>
        public void OnNPCReductionBoost()
        {
            carView.speedBoostInfo.geugeCurrentValue -= Time.deltaTime;
            if (carView.speedBoostInfo.geugeCurrentValue <= 0f)
            {
                carView.SetUIinfoToCar(null, CarControlStatus.SpeedBoostFinished);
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
            NPCBoostParameter distance = Info.npcBoostParam.Find(x => x.boostType == (int)NpcBoostType.PlayerDistance && x.boostFlag == 1);
            if (distance != null && boostGauge > 0 && carView.carState == CarState.CarRun && carView.carSpeedUp == CarRunUp.Nothing
                && PlayManageSingleton.Instance().PlayMainCarModelGb.transform.position.x - carView.transform.position.x >= distance.masterValue)
            {
                boostGauge--;
                carView.speedBoostInfo.geugeCurrentValue = (float)Info.tapInfoObject.boostTime;
                carView.carSpeedUp = CarRunUp.Boosting;
                carView.speedBoost.StartSpeedBoosting();
            }
        }

        public void npcCarEnterCornering()
        {
            List<int> curves = PlayManageSingleton.Instance().playManageModel.mapInfoObject.curveList;
            if (curveIndex >= curves.Count || carView.transform.position.x < curves[curveIndex] || carView.carState != CarState.CarRun)
            {
                return;
            }
            curveIndex++;
            NpcCorneringProbability odds = Info.npcCorneringProbability;
            float roll = Random.Range(0f, 100f);
            if (roll < odds.courseOut)
            {
                carView.carOverType = CarGameOverType.CarOutside;
                carView.carState = CarState.CarReadyStop;
            }
            else if (roll >= odds.courseOut + odds.goodCornering && carView.carSpeedUp == CarRunUp.Nothing)
            {
                carView.speedBoostInfo.geugeCurrentValue = (float)Info.tapInfoObject.boostTime;
                carView.cornerBoost.SpeedCornerStart();
            }
        }
    }
}
