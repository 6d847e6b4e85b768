using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// The race HUD: the time, speed, mileage and score texts, the battery, boost, item and skill
    /// gauges, the time bonus of each level, the buttons the player presses (accelerate, tap,
    /// item, corner, pause, resume, stop, home) and the end of the run, which hands the record
    /// to the play manage view.
    /// </summary>
    public class UIView : UIViewInit
    {
        /// <summary>
        /// Share of the full battery an obstacle hit costs.
        /// </summary>
        public const float ExtraConsumptionRate = 0.05f;

        private bool closed;

        /// <summary>
        /// The race's cars are found when its parameters are set up (UiInitCarView), whatever the
        /// scene held.
        /// </summary>
        public void init()
        {
            carMainView = null;
            carNPCView = null;
            Initialize();
            closed = false;
        }

        public void unInit()
        {
            carMainView = null;
            carNPCView = null;
        }

        #region Buttons
        public void OnAccelerateDown()
        {
            if (carMainView != null)
            {
                carMainView.SetUIinfoToCar(true, CarControlStatus.Accelerate);
            }
        }

        public void OnAccelerateUp()
        {
            if (carMainView != null)
            {
                carMainView.SetUIinfoToCar(false, CarControlStatus.Accelerate);
            }
        }

        /// <summary>
        /// A tap in the air moves the landing gauge one unit toward blue.
        /// </summary>
        public void OnTapButton()
        {
            if (carMainView == null || !carMainView.stableInfo.isTap)
            {
                return;
            }
            StableInfo stable = carMainView.stableInfo;
            stable.tapGaugeCurrentVaule = Mathf.Max(0, stable.tapGaugeCurrentVaule - 1);
            uiConfiguration.userTapNum.text = (stable.tapGaugeMaxVaule - stable.tapGaugeCurrentVaule).ToString();
            setTapGagueChange();
        }

        /// <summary>
        /// The gear item taken into the race: a speed-up for its duration, once.
        /// </summary>
        public void OnItemButton()
        {
            CarMainView car = carMainView as CarMainView;
            if (car == null || car.itemParameter.isUsedGear || !PlayManageSingleton.Instance().gainItemInfoDic[ItemConst.SpGearID] || car.carSpeedUp != CarRunUp.Nothing)
            {
                return;
            }
            car.itemParameter.isUsedGear = true;
            car.carSpeedUp = CarRunUp.Iteming;
            car.speedBoost.ItemStart();
        }

        /// <summary>
        /// The skill button: on the run, with the skill gauge full and no other speed-up, the
        /// machine's skill fires; it runs until its gauge has emptied.
        /// </summary>
        public void OnSkillButton()
        {
            if (carMainView != null && carMainView.carState == CarState.CarRun && carMainView.carSpeedUp == CarRunUp.Nothing
                && carFParams.machineSkillType != MachineSkillType.None && carFParams.skillCurrentValue >= carFParams.skillMaxValue)
            {
                carMainView.carSpeedUp = CarRunUp.Skilling;
            }
        }

        public void OnCornerButton()
        {
            OnCorneringTouch();
        }

        /// <summary>
        /// Pause: the option window opens and the race stops.
        /// </summary>
        public void OnPauseButton()
        {
            optionCanvas.SetActiveTransform(true);
            dispatcher.Dispatch(UIEvent.Ui_GamePlayPause);
        }

        /// <summary>
        /// Resume: the option window closes; the resume countdown's end (its animation event,
        /// OnReplayRequest) lets the race go on.
        /// </summary>
        public void OnResumeButton()
        {
            optionCanvas.SetActiveTransform(false);
            OnReplayRequest();
        }

        public void OnReplayRequest()
        {
            dispatcher.Dispatch(UIEvent.Ui_GameReplay);
        }

        /// <summary>
        /// The start countdown has ended (its animation event): the background starts to scroll
        /// with the car.
        /// </summary>
        public void CarRunStart()
        {
            backGroundView.OnMovingStart();
        }

        /// <summary>
        /// Stop (in the pause window): the window closes, time runs again and the run ends where
        /// the car is, as an emptied battery ends it, on to the result.
        /// </summary>
        public void OnStopButton()
        {
            optionCanvas.SetActiveTransform(false);
            Time.timeScale = 1f;
            dispatcher.Dispatch(UIEvent.Ui_GamePlayStop);
            recordParam.endFlag = "1";
            NotifyUiEventClose();
        }

        public void OnBackHomeButton()
        {
            dispatcher.Dispatch(UIEvent.Ui_BackToHome);
        }
        #endregion

        #region Texts
        public void NotifyTotalTime()
        {
            recordParam.totalTime += Time.deltaTime;
            recordParam.playTime = recordParam.totalTime;
            uiConfiguration.lapTimeText.text = DateTimeUtils.GetMinSecTime(recordParam.totalTime);
        }

        public void NotifyCarSpeed(int speed)
        {
            uiConfiguration.speedText.text = speed.ToString();
        }

        public void NotifyRunMileage(int mileage)
        {
            recordParam.mileage = mileage;
            uiConfiguration.mileageText.text = mileage.ToString();
        }

        /// <summary>
        /// The time bonus window counts down the level's target time; reaching the next level in
        /// time gives the level's score and battery bonus. The next level's target follows.
        /// </summary>
        public void NotifyMainCarBonusTime()
        {
            float remaining = recordParam.targetTime - recordParam.totalTime;
            uiConfiguration.timeText.text = DateTimeUtils.GetMinSecTime(remaining);
            int level = PlayManageSingleton.Instance().Level;
            if (level <= recordParam.Level)
            {
                return;
            }
            Distance reached = timeBonusDicInit[recordParam.Level];
            if (remaining >= 0f)
            {
                recordParam.getBonusFlag = true;
                recordParam.bountScore += reached.scoreBonus;
                OnItemChangeScorePoint(reached.scoreBonus);
                OnItemChangeBatteryGauge(reached.batteryBonus);
            }
            recordParam.Level = level;
            Distance next;
            if (timeBonusDicInit.TryGetValue(level, out next))
            {
                recordParam.targetTime = (float)next.targetTime;
            }
        }

        /// <summary>
        /// The NPC's time bonus: reaching the end of a level within the level's target time
        /// refills its battery by the level's battery bonus.
        /// </summary>
        public void NotifyNPCCarBonusTime()
        {
            recordNpcParam.totalTime += Time.deltaTime;
            Distance level;
            if (isHasTimeBouns && timeBonusDicInit.TryGetValue(recordNpcParam.Level + 1, out level) && carNPCView.GetTotalRunMileage() >= level.mileage)
            {
                recordNpcParam.Level++;
                if (recordNpcParam.totalTime <= level.targetTime)
                {
                    carNPCView.npcCar.addBatteryNpcBoostSkill(level.batteryBonus);
                }
            }
        }
        #endregion

        #region Gauges
        /// <summary>
        /// Every update costs battery, twice as much while the accelerate button is held; an
        /// empty battery stops the car.
        /// </summary>
        public void OnReductionBattery(bool isSpeedUp)
        {
            carFParams.batteryCurrenValue -= carFParams.batteryUsingUnit * (isSpeedUp ? 2f : 1f);
            if (carFParams.batteryCurrenValue <= 0f)
            {
                carFParams.batteryCurrenValue = 0f;
                if (carMainView.carOverType == CarGameOverType.None)
                {
                    carMainView.carOverType = CarGameOverType.CarBatteryEmpty;
                    carMainView.carState = CarState.CarReadyStop;
                }
            }
            ShowBattery();
        }

        public void OnBatteryExtraConsumption()
        {
            carFParams.batteryCurrenValue = Mathf.Max(0f, carFParams.batteryCurrenValue - carFParams.batteryMaxValue * ExtraConsumptionRate);
            ShowBattery();
        }

        public void OnBatteryNPCExtraConsumption()
        {
            if (carNPCView != null && carNPCView.npcCar != null)
            {
                carNPCView.npcCar.battery -= carNPCView.carParameter.batteryMaxValue * ExtraConsumptionRate;
            }
        }

        /// <summary>
        /// A battery pickup (or a level's bonus) refills the battery, up to full.
        /// </summary>
        public void OnItemChangeBatteryGauge(int value)
        {
            recordParam.batteryNum++;
            carFParams.batteryCurrenValue = Mathf.Min(carFParams.batteryMaxValue, carFParams.batteryCurrenValue + value);
            ShowBattery();
        }

        /// <summary>
        /// A medal pickup: one more medal, and the skill gauge fills by the machine's regeneration.
        /// </summary>
        public void OnItemChangeSkillGaugeView(int regeneration)
        {
            recordParam.medal++;
            if (carFParams.machineSkillType == MachineSkillType.None)
            {
                return;
            }
            carFParams.skillCurrentValue = Mathf.Min(carFParams.skillMaxValue, carFParams.skillCurrentValue + regeneration);
            isSkillGagueAdd = true;
        }

        public void OnChangeSkillGauge()
        {
            carFParams.skillGaugePersent = carFParams.skillCurrentValue / carFParams.skillMaxValue;
            uiConfiguration.WhiteSkillGaugeImage.fillAmount = carFParams.skillGaugePersent;
            isSkillGagueAdd = false;
        }

        /// <summary>
        /// A running skill empties its gauge by its using unit every 0.025 s (UiInitCarView).
        /// </summary>
        public void OnReductionSkillGauge()
        {
            carFParams.skillCurrentValue -= carFParams.skillUsigUnit * Time.deltaTime / 0.025f;
            isSkillGagueAdd = true;
            if (carFParams.skillCurrentValue <= 0f)
            {
                carFParams.skillCurrentValue = 0f;
                carMainView.SetUIinfoToCar(null, CarControlStatus.SkillFinished);
            }
        }

        /// <summary>
        /// A boost lasts its gauge's seconds.
        /// </summary>
        public void OnReductionBoost()
        {
            carMainView.speedBoostInfo.geugeCurrentValue -= Time.deltaTime;
            if (carMainView.speedBoostInfo.geugeCurrentValue <= 0f)
            {
                carMainView.speedBoostInfo.geugeCurrentValue = 0f;
                carMainView.speedBoostInfo.isGeugeClean = true;
                carMainView.SetUIinfoToCar(null, CarControlStatus.SpeedBoostFinished);
            }
        }

        /// <summary>
        /// The gear item lasts its effect time.
        /// </summary>
        public void OnReductionItem()
        {
            carFParams.itemEffectCurrentTime -= Time.deltaTime;
            if (carFParams.itemEffectCurrentTime <= 0f)
            {
                ((CarMainView)carMainView).speedBoost.ItemEnd();
            }
        }

        /// <summary>
        /// The NPC's skill gauge (carNpcFParams) empties while its skill runs, as the player's.
        /// </summary>
        public void OnNPCSkillReductGauge()
        {
            carNpcFParams.skillCurrentValue -= carNpcFParams.skillUsigUnit * Time.deltaTime / 0.025f;
            if (carNpcFParams.skillCurrentValue <= 0f)
            {
                carNpcFParams.skillCurrentValue = 0f;
                carNPCView.SetUIinfoToCar(null, CarControlStatus.SkillFinished);
            }
        }

        /// <summary>
        /// Every NPC update: the NPC car is found at its first one; a full skill gauge fires the
        /// NPC's skill when it runs with no other speed-up. Its marker shows the NPC's state.
        /// </summary>
        public void checkNPCSkillGauge()
        {
            if (carNPCView == null)
            {
                carNPCView = PlayManageSingleton.Instance().PlayNPCCarModelGb.GetComponent<CarView>();
                CarParameter npc = carNPCView.carParameter;
                carNpcFParams.skillUsigUnit = carNpcFParams.skillMaxValue / ((npc.partSkillPara.skillTimeAdd + npc.machineSkillDuration) / 0.025f);
            }
            if (carNPCView.carState == CarState.CarRun && carNPCView.carSpeedUp == CarRunUp.Nothing
                && carNPCView.carParameter.machineSkillType != MachineSkillType.None && carNpcFParams.skillCurrentValue >= carNpcFParams.skillMaxValue)
            {
                carNPCView.carSpeedUp = CarRunUp.Skilling;
            }
            uiConfiguration.npcStateBoost.SetActiveTransform(carNPCView.carSpeedUp == CarRunUp.Boosting);
            uiConfiguration.npcStateSkill.SetActiveTransform(carNPCView.carSpeedUp == CarRunUp.Skilling);
            uiConfiguration.npcStateOut.SetActiveTransform(carNPCView.carOverType == CarGameOverType.CarOutside);
            uiConfiguration.npcNoBatteray.SetActiveTransform(carNPCView.carOverType == CarGameOverType.CarBatteryEmpty);
            uiConfiguration.npcInCornering.SetActiveTransform(carNPCView.carSpeedUp == CarRunUp.cornerIng);
        }

        /// <summary>
        /// A medal the NPC picks up fills its skill gauge by its machine's regeneration.
        /// </summary>
        public void OnGetNPCSkillGold(int regeneration)
        {
            recordNpcParam.medal++;
            carNpcFParams.skillCurrentValue = Mathf.Min(carNpcFParams.skillMaxValue, carNpcFParams.skillCurrentValue + regeneration);
        }

        /// <summary>
        /// A landing's judgement: blue and nice count as nice landings.
        /// </summary>
        public void OnLanding(LandingFlag landing)
        {
            if (landing == LandingFlag.Blue || landing == LandingFlag.Nice)
            {
                recordParam.niceLandingNum++;
                GoodRandAnimate();
            }
            else if (landing == LandingFlag.Red)
            {
                FailureRandAnimate();
            }
        }

        private void ShowBattery()
        {
            uiConfiguration.batteryGaugeImage.fillAmount = carFParams.batteryMaxValue > 0f ? carFParams.batteryCurrenValue / carFParams.batteryMaxValue : 0f;
        }
        #endregion

        /// <summary>
        /// The run has ended (recordParam.endFlag: 0 goal, 1 battery empty, 2 off the course):
        /// its picture shows and the record goes to the play manage view.
        /// </summary>
        public void NotifyUiEventClose()
        {
            if (closed)
            {
                return;
            }
            closed = true;
            switch (recordParam.endFlag)
            {
                case "1":
                    uiConfiguration.BatteryEmptyGameOver.SetActiveTransform(true);
                    break;
                case "2":
                    uiConfiguration.OutSideGameOver.SetActiveTransform(true);
                    break;
                default:
                    uiConfiguration.GoalGameOver.SetActiveTransform(true);
                    break;
            }
            dispatcher.Dispatch("StopSE");
            recordParam.bestScore = PlayManageSingleton.Instance().playManageModel.gameCoefficientObject.bestScore;
            recordParam.acquisitionItem = new System.Collections.Generic.List<BonusItemInfo>(PlayManageSingleton.Instance().acquisitionItem);
            ((PlayMangeView)FindObjectOfType(typeof(PlayMangeView))).setPlayCarStop(recordParam);
        }
    }
}
