/*
 * Switches a car between its normal, skill-boost and gear-item speeds by rewriting
 * carView.carParameter's current speed and power and toggling the boost effect, plus the UI
 * animations for the main car only. StartSpeedBoosting and ItemStart raise the values;
 * SpeedBoostStop and ItemEnd both restore the defaults and set carSpeedUp to None. The constructor
 * stores the UI reference on the car view itself, where the other methods read it.
 */
using UnityEngine;

namespace BrateRel.vt.root {
    public class SpeedBoost {
        private CarMainView carView;

        public SpeedBoost(CarMainView carViewObject) {
            carView = carViewObject;
            // Only the main car looks up the UI; for other cars uiContextView is not assigned
            // here.
            if (carView.isMainCarFlag) {
                carView.uiContextView = GameObject.Find ("UIContextRoot/UIView").GetComponent<UIView> ();
            }
        }

        public void StartSpeedBoosting() {
            // Does nothing unless the car's state is already Boosting, so the caller must set that
            // state first.
            if (carView.carSpeedUp == CarRunUp.Boosting) {
                if (carView.isMainCarFlag) {
                    carView.uiContextView.OnAccelerateButtonControl (true);
                    carView.uiContextView.OnSpeedBoostAnimation (true);
                    carView.uiContextView.BlueGaugeBoostAnimate ();
                }
                // Boost values sit 50 above the skill-boost maximums; for example, a maximum of
                // 300 gives a current speed of 350.
                carView.carParameter.currentRunSpeed = carView.carParameter.maxSkillBoostSpeed + 50f;
                carView.carParameter.currentRunPower = carView.carParameter.maxSkillBoostPower + 50f;
                carView.itemEffect.SwichNiceBoostEffect (true);
                StartSpeedBoostSound ();
            }
        }

        public void SpeedBoostStop() {
            if (carView.isMainCarFlag) {
                carView.uiContextView.OnSpeedBoostAnimation (false);
                carView.uiContextView.OnAccelerateButtonControl (false);
            }
            // Clearing carSpeedUp means a later StartSpeedBoosting call does nothing until the
            // state is set to Boosting again.
            carView.carSpeedUp = CarRunUp.None;
            carView.itemEffect.SwichNiceBoostEffect (false);
            carView.carParameter.currentRunSpeed = carView.carParameter.defaultRunSpeed;
            carView.carParameter.currentRunPower = carView.carParameter.defaultRunPower;
        }

        public void ItemStart() {
            if (carView.isMainCarFlag) {
                carView.uiContextView.carFParams.itemEffectCurrentTime = carView.itemParameter.gearEffectCurrentTime;
                carView.uiContextView.OnAccelerateButtonControl (true);
                carView.uiContextView.UltraGearBoostAnimate ();
            }
            ComponentUtils.SetActiveTransform (carView.uiContextView.uiConfiguration.ultraGear, true);
            // gearEffectCoefficient is a percentage: a default speed of 200 with a coefficient of
            // 150 gives 200 × 150 × 0.01 = 300.
            carView.carParameter.currentRunSpeed = carView.carParameter.defaultRunSpeed * carView.itemParameter.gearEffectCoefficient * 0.01f;
            carView.carParameter.currentRunPower = carView.carParameter.defaultRunPower * carView.itemParameter.gearEffectCoefficient * 0.01f;
            carView.itemEffect.SwichNiceBoostEffect (true);
        }

        /// <summary>
        /// Restores the same values as SpeedBoostStop, but hides the ultra gear marker instead of
        /// stopping the boost animation.
        /// </summary>
        public void ItemEnd() {
            if (carView.isMainCarFlag) {
                carView.uiContextView.OnAccelerateButtonControl (false);
                ComponentUtils.SetActiveTransform (carView.uiContextView.uiConfiguration.ultraGear, false);
            }
            carView.carParameter.currentRunSpeed = carView.carParameter.defaultRunSpeed;
            carView.carParameter.currentRunPower = carView.carParameter.defaultRunPower;
            carView.carSpeedUp = CarRunUp.None;
            carView.itemEffect.SwichNiceBoostEffect (false);

        }

        private void StartSpeedBoostSound() {
            // Range(0, 10) returns 0 to 9; cases 0 to 8 each play a different voice and 9 plays
            // none, so roughly one boost in ten is silent.
            switch(UnityEngine.Random.Range(0, 10)) {
            case 0:
                carView.carContextView.OnPlayVoice("057");
                break;
            case 1:
                carView.carContextView.OnPlayVoice("058");
                break;
            case 2:
                carView.carContextView.OnPlayVoice("059");
                break;
            case 3:
                carView.carContextView.OnPlayVoice("060");
                break;
            case 4:
                carView.carContextView.OnPlayVoice("061");
                break;
            case 5:
                carView.carContextView.OnPlayVoice("062");
                break;
            case 6:
                carView.carContextView.OnPlayVoice("063");
                break;
            case 7:
                carView.carContextView.OnPlayVoice("064");
                break;
            case 8:
                carView.carContextView.OnPlayVoice("065");
                break;

            default:
                break;
            }
        }

        /// <summary>
        /// Uses the same voice set and the same one-in-ten chance of silence as
        /// StartSpeedBoostSound.
        /// </summary>
        private void SpeedBoostingSound() {
            switch(UnityEngine.Random.Range(0, 10)) {
            case 0:
                carView.carContextView.OnPlayVoice("057");
                break;
            case 1:
                carView.carContextView.OnPlayVoice("058");
                break;
            case 2:
                carView.carContextView.OnPlayVoice("059");
                break;
            case 3:
                carView.carContextView.OnPlayVoice("060");
                break;
            case 4:
                carView.carContextView.OnPlayVoice("061");
                break;
            case 5:
                carView.carContextView.OnPlayVoice("062");
                break;
            case 6:
                carView.carContextView.OnPlayVoice("063");
                break;
            case 7:
                carView.carContextView.OnPlayVoice("064");
                break;
            case 8:
                carView.carContextView.OnPlayVoice("065");
                break;
            default:
                break;
            }
        }
    }
}
