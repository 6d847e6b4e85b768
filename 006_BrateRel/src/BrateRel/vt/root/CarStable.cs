using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// A car's jumps and landings: leaving the ground opens the tap gauge, and the landing is
    /// judged by where the taps brought it (Blue or Nice start a boost, Red costs battery).
    /// </summary>
    public class CarStable
    {
        private CarMainView carView;

        public CarStable(CarMainView carViewObject)
        {
            carView = carViewObject;
        }

        /// <summary>
        /// The car has left the ground: the main car's HUD shows the tap gauge.
        /// </summary>
        public void LeaveGround()
        {
            carView.stableInfo.isTap = true;
            if (carView.isMainCarFlag)
            {
                carView.uiContextView.setTapGagueInit();
                carView.uiContextView.OnActionButtonChange(true);
                carView.gameDifficulty.SetJumpHight(carView.transform.position.x);
            }
        }

        /// <summary>
        /// The tires touch the ground after a jump: the landing is judged.
        /// </summary>
        public void CollidesTireGround()
        {
            if (!carView.stableInfo.isTap)
            {
                return;
            }
            carView.stableInfo.isTap = false;
            LandingFlag landing = carView.stableInfo.landingFlag;
            if (carView.isMainCarFlag)
            {
                carView.gameDifficulty.SetJumpMaxMileage(carView.transform.position.x);
                carView.uiContextView.OnActionButtonChange(false);
                carView.uiContextView.OnLanding(landing);
            }
            if ((landing == LandingFlag.Blue || landing == LandingFlag.Nice) && carView.carSpeedUp == CarRunUp.Nothing)
            {
                carView.speedBoostInfo.geugeMaxValue = (float)PlayManageSingleton.Instance().playManageModel.carInfoObject.tapInfoObject.boostTime + carView.carParameter.partSkillPara.niceBoostTime;
                carView.speedBoostInfo.geugeCurrentValue = carView.speedBoostInfo.geugeMaxValue;
                carView.speedBoostInfo.isGeugeClean = false;
                carView.speedBoostInfo.boostNum++;
                carView.carSpeedUp = CarRunUp.Boosting;
                carView.speedBoost.StartSpeedBoosting();
            }
            carView.stableInfo.landingFlag = LandingFlag.MISS;
        }
    }
}
