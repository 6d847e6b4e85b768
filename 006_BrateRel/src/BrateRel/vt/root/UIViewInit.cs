/*
 * Initialises the race UI from the current play state. UiInitCarView locates the car scene and
 * caches its view. It copies battery and skill parameters into carFParams, toggles item, part and
 * bonus markers, sets both cut-in sprites to the racer's image, and then starts the corner and
 * goal NPC checks. UiTimeBonus builds a level-keyed table of distance entries and either hides the
 * bonus window or shows the current level's target time. skillSet loads the machine skill logo
 * into two cut-in images.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

namespace BrateRel.vt.root
{
    public class UIViewInit : UICornerView
    {
        public UIViewInit ()
        {
        }



        public void UiInitCarView ()
        {
            carContext = GameObject.Find ("CarContextRoot");
            // Runs only while carMainView is still unset and CarContextRoot exists in the scene,
            // so a later call after a successful one changes nothing.
            if (carMainView == null && carContext != null) {
                carMainView = carContext.transform.FindChild ("CarMainView").GetComponent<CarView> ();
                boostParticle = carMainView.carEffects.boostTireEffect.GetComponent<ParticleSystem> ();
                // The value stored under key "1" decides whether the first item slot is shown.
                bool _flag = PlayManageSingleton.Instance ().gainItemInfoDic ["1"];
                uiConfiguration.ItemTransform_1.SetActiveTransform (_flag);
                // Parts markers appear only when isDropFlag is 1. Course type 2 shows PartsList,
                // type 3 shows UnknownParts, and any other type shows neither.
                if (PlayManageSingleton.Instance ().courseInfo.isDropFlag == 1
                    && PlayManageSingleton.Instance ().courseInfo.courseType == 2) {
                    PartsList.SetActiveTransform (true);
                }
                if (PlayManageSingleton.Instance ().courseInfo.isDropFlag == 1
                    && PlayManageSingleton.Instance ().courseInfo.courseType == 3) {
                    UnknownParts.SetActiveTransform (true);
                }
                // Bonuses are sorted by ascending accessConditions, so index 0 holds the lowest
                // threshold and accessConditions starts at that value. A null list leaves
                // bonusList with whatever value it already had.
                if (PlayManageSingleton.Instance ().playManageModel.mapInfoObject.bonusItemList != null) {
                    bonusList =
                        PlayManageSingleton.Instance ().playManageModel.mapInfoObject.bonusItemList.OrderBy (x
                            => x.accessConditions).ToList ();
                }
                if (bonusList != null && bonusList.Count > 0) {
                    index = 0;
                    accessConditions = bonusList [index].accessConditions;
                }

                uiConfiguration.bonusMainMarker.SetActiveTransform (true);
                carFParams.batteryMaxValue = carMainView.carParameter.batteryMaxValue;
                // The battery starts full because the current value is set to the maximum.
                carFParams.batteryCurrenValue = carMainView.carParameter.batteryMaxValue;
                carFParams.batteryUsingUnit = carMainView.carParameter.batteryUsingUnit;
                // The skill gauge starts full, matching skillCurrentValue being set to the
                // machine's maximum two steps below.
                carFParams.skillGaugePersent = 1f;
                carFParams.skillGaugePersentTemp = 1f;
                uiConfiguration.playerSkillCutin.sprite =
                    RootManageSingleton.Instance ().GetRacerSprite (
                        PlayManageSingleton.Instance ().playManageModel.racerID, RacerSpriteType.HomeResultMax);
                uiConfiguration.playerStartCutin.sprite =
                    RootManageSingleton.Instance ().GetRacerSprite (
                        PlayManageSingleton.Instance ().playManageModel.racerID, RacerSpriteType.HomeResultMax);
                carFParams.machineSkillType = carMainView.carParameter.machineSkillType;
                carFParams.skillCurrentValue = carMainView.carParameter.machineSkillMaxValue;
                // The skill button, empty marker and apply marker are shown only when the car has
                // a machine skill type other than None.
                uiConfiguration.skillButton.SetActiveTransform (carFParams.machineSkillType != MachineSkillType.None);
                uiConfiguration.emptySkillTransform.SetActiveTransform (carFParams.machineSkillType != MachineSkillType.None);
                uiConfiguration.skillApplyTransform.SetActiveTransform (carFParams.machineSkillType != MachineSkillType.None);
                // Total skill duration is the part bonus time plus the machine skill duration.
                float useSkillTime = carMainView.carParameter.partSkillPara.skillTimeAdd
                                     + carMainView.carParameter.machineSkillDuration;
                // Example: a useSkillTime of 5 gives 5 / 0.025 = 200 steps, and with a
                // skillMaxValue of 100 the unit is 100 / 200 = 0.5.
                carFParams.skillUsigUnit = (carFParams.skillMaxValue)
                                           / (useSkillTime / 0.025f);
                startCornerCheck ();
                startGoalNPCCheck ();
            }
        }


        public void UiTimeBonus ()
        {
            List<Distance> disList = PlayManageSingleton.Instance ().playManageModel.mapInfoObject.distance;
            // Entries are added keyed by level. The first negative targetTime disables the time
            // bonus, hides the window and returns early, leaving recordParam unchanged while
            // earlier entries stay in the table.
            for (int i = 0; i < disList.Count; i++) {
                timeBonusDicInit.Add (disList [i].level, disList [i]);
                if (disList [i].targetTime < 0) {
                    isHasTimeBouns = false;
                    uiConfiguration.bonusChanceWindow.SetActiveTransform (isHasTimeBouns);
                    return;
                }
            }
            recordParam.Level = PlayManageSingleton.Instance ().Level;
            // The target time for the current level is read from the table, cast to float and
            // shown as minutes and seconds; the bonus flag starts cleared.
            recordParam.targetTime = (float)timeBonusDicInit [recordParam.Level].targetTime;
            recordParam.getBonusFlag = false; 
            uiConfiguration.timeText.text = DateTimeUtils.GetMinSecTime (recordParam.targetTime);
        }

        public void skillSet()
        {
            // Both child paths are relative to cutinCanvas and both images receive the same
            // sprite, looked up from the car's machineSkillLogoId.
            Transform logo = cutinCanvas.FindChild ("Offset/SkillCutIn/Image/Text_1");
            Transform iImage = cutinCanvas.FindChild ("Offset/SkillCutIn/Image/Text_1/Text_1");
            string logoID = PlayManageSingleton.Instance().playManageModel.carInfoObject.skillInfoObject.machineSkillLogoId;

            logo.GetComponent<Image>().sprite = RootManageSingleton.Instance().getSkillLogoSprite(logoID);
            iImage.GetComponent<Image>().sprite = RootManageSingleton.Instance().getSkillLogoSprite(logoID);
        }


    }
}
