/*
 * Passes a car's running state to the UI and to NPC logic, and takes UI commands back into car
 * state. UpdateStateToUI fills the shared dicInfo dictionary with status, mileage, speed and a
 * mileage score, then hands it to UpdateToUIExecute, which switches on the status key.
 * UpdateNPCStateAI steps NPC boost, skill gauge, battery and cornering. SetUIinfoToCar and
 * CarStrikeObstacle change the flags and carState held in inherited fields.
 */
using System.Collections.Generic;
using UnityEngine;
namespace BrateRel.vt.root
{
	public class CarUIView : CarViewBase
	{
		public CarUIView ()
		{
		}

		protected void UpdateStateToUI ()
		{
			dicInfo.Clear ();
			dicInfo.Add ("UiNotifyInfoStatus", (int)UInotifyInfoStatus.RunFlag);
			dicInfo.Add ("RunMileage", GetTotalRunMileage ());
			dicInfo.Add ("RunSpeed", GetCarSpeed ());
			toCheckPosition = transform.localPosition.x;
			// Only whole units moved since the last award count. Going from 10.2 to 12.9 gives
			// floor(2.7)=2 and moves the mark to 12.9, which drops the 0.7. A move under 1 leaves
			// the mark where it is, so small moves add up.
			if ((toCheckPosition - fromCheckPosition) >= 1f) {
			
				dicInfo.Add ("RunMileageScore", 1 * Mathf.FloorToInt (toCheckPosition - fromCheckPosition));
				fromCheckPosition = toCheckPosition;
			} else {
				dicInfo.Add ("RunMileageScore", 0);
			}
			UpdateToUIExecute (dicInfo);
		}
		public void UpdateToUIExecute (Dictionary<string,int> dicInfo)
		{
			// The dictionary must hold UiNotifyInfoStatus. RunFlag also reads RunSpeed, RunMileage
			// and RunMileageScore, and EndFlag reads EndFlag, so a missing key throws
			// KeyNotFoundException.
			UInotifyInfoStatus uiInfo = (UInotifyInfoStatus)dicInfo ["UiNotifyInfoStatus"];
			switch (uiInfo) {
			case UInotifyInfoStatus.RunFlag:
				uiContextView.NotifyTotalTime ();
				uiContextView.NotifyCarSpeed (dicInfo ["RunSpeed"]);
				uiContextView.NotifyRunMileage (dicInfo ["RunMileage"]);
				if (dicInfo ["RunMileageScore"] > 0) {
					uiContextView.OnItemChangeScorePoint (dicInfo ["RunMileageScore"]);
				}
				if (uiContextView.isHasTimeBouns == true) {
					uiContextView.NotifyMainCarBonusTime ();
				}
				uiContextView.OnCorneringUPdateSelect ();
				uiContextView.OnReductionBattery (isSpeedUpFlag);
				//  减电池

				if (carSpeedUp == CarRunUp.Boosting) {//  减Boost时效
					uiContextView.OnReductionBoost ();
				} else if (carSpeedUp == CarRunUp.cornerIng) {//  减Boost时效
					uiContextView.OnReductionBoost ();
				} else if (carSpeedUp == CarRunUp.Iteming) {
					uiContextView.OnReductionItem ();
				} else if (carSpeedUp == CarRunUp.Skilling) {//  更新Skill图标
					skillView.NotifyCarSkill (true);
					uiContextView.OnReductionSkillGauge ();
				}
				if (uiContextView.isSkillGagueAdd == true) {//  改变Skill值
					uiContextView.OnChangeSkillGauge ();
				}
				break;
			case UInotifyInfoStatus.EndFlag:
				uiContextView.recordParam.endFlag = dicInfo ["EndFlag"].ToString ();
				uiContextView.NotifyUiEventClose ();
				break;
			default:
				break;
			}
		}

		protected void UpdateNPCStateAI ()
		{
			if (carSpeedUp == CarRunUp.Boosting || carSpeedUp == CarRunUp.cornerIng) {
				npcCar.OnNPCReductionBoost ();
			} else if (carSpeedUp == CarRunUp.Skilling) {//  更新Skill图标
				skillView.NotifyCarSkill (true);
				uiContextView.OnNPCSkillReductGauge ();
			}
			uiContextView.checkNPCSkillGauge ();
			// 检查npc奖励时间
			uiContextView.NotifyNPCCarBonusTime ();
			npcCar.reduceBatteryNpcBoostSkill ();
			npcCar.distanceNpcBoostButtonOn ();
			npcCar.npcCarEnterCornering ();
		}
		// UI向CAR发送消息
		public void SetUIinfoToCar (object objectTemp, CarControlStatus carControlStatus)
		{
			// objectTemp must be a bool for Accelerate and a SpeedBoostInfo for SpeedBoost,
			// otherwise the cast throws InvalidCastException.
			switch (carControlStatus) {
			case CarControlStatus.Accelerate:
				isSpeedUpFlag = (bool)objectTemp;
				break;
			case CarControlStatus.SpeedBoost:
				speedBoostInfo = (SpeedBoostInfo)objectTemp;
				break;
			case CarControlStatus.SpeedBoostFinished:
				if (carSpeedUp == CarRunUp.Boosting) {
					speedBoost.SpeedBoostStop ();
				} else if (carSpeedUp == CarRunUp.cornerIng) {
					cornerBoost.SpeedCornerStop ();
				}
				break;
			case CarControlStatus.SkillFinished:
				skillView.NotifyCarSkill (false);
				if (isMainCarFlag) {
					uiContextView.carFParams.skillGaugePersent = 1;
					uiContextView.carFParams.skillGaugePersentTemp = 1;
				}
				// A car whose battery ran out keeps its end state instead of going back to
				// running.
				if (carOverType != CarGameOverType.CarBatteryEmpty) {
					carState = CarState.CarRun;
				}
				break;

			default:
				break;
			}
		}
		// 车碰到障碍后则重新UI状态
		public void CarStrikeObstacle ()
		{
			// Running state comes back only when the car is not outside, still has battery, and is
			// not using its skill.
			if (carOverType != CarGameOverType.CarOutside && carOverType != CarGameOverType.CarBatteryEmpty && carSpeedUp != CarRunUp.Skilling) {
				carState = CarState.CarRun;
			}
		}
	}
}
