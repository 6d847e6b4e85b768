/*
 * Fills the compose confirmation window for one compose request and sends the confirmed request
 * upward. InitComposeConfirmView shows the canvas and builds a new ComposeResultModel. It then
 * runs the base class's GetComposeInfo for the after panel and fills the before panel, graph,
 * gold, rarity stars and icon. The submit button dispatches that result model, and the back button
 * hides the window and re-enables input on the select canvas.
 */
using UnityEngine.UI;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace BrateRel.vt.root
{
    public class ComposeConfirmView : ComposeConfirmBaseView
    {
        /// <summary>
        /// Replaced with a fresh instance on each InitComposeConfirmView call.
        /// </summary>
        private ComposeResultModel composeResult = new ComposeResultModel();

        /// <summary>
        /// The mediator calls this once on registration, so the cached UI references exist before
        /// any InitComposeConfirmView.
        /// </summary>
        internal void init()
        {
            initComposeConfirmView();
        }

        public void OnBackPartsComposeSelectView()
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageComposeConfirmCanvas, false);
            // Re-enables the select canvas's raycaster so that canvas accepts clicks again once
            // this window is hidden.
            RootBaseModel.GarageComposeSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
        }

        public void OnGarageComposeSumitButton()
        {
            // Sends the model built by the latest InitComposeConfirmView call. Before any such
            // call, it is the empty model from the field initializer.
            dispatcher.Dispatch(GarageViewMediaEvent.GaragePartComposeUpdate, composeResult);
        }

        public void InitComposeConfirmView(GaragePartComposeModel composeConfirmModel)
        {
            ComponentUtils.SetActiveTransform(RootBaseModel.GarageComposeConfirmCanvas, true);
            composeResult = new ComposeResultModel();
            composeResult.comparam = composeConfirmModel.comparam;
            // An empty uniqueId leaves every panel untouched. The canvas is still shown, and the
            // result carries only comparam.
            if (composeConfirmModel.BasePart.uniqueId != string.Empty)
            {
                AllParts part = composeConfirmModel.BasePart;
                // This call must come before the lines below, because it sets CostMatGold and
                // maxLevel, which are read here, and it fills the after panel.
                GetComposeInfo(composeConfirmModel, part);

                // These are the current stats at the part's own level. The formula is the same one
                // GetComposeInfo applies with the computed level.
                double speed = part.maxSpeed + (part.cvMaxSpeed * part.level);
                double maxSpeed = part.maxTapSpeed + (part.cvMaxTapSpeed * part.level);
                double power = part.accelerate + (part.cvAccelerate * part.level);
                double maxPower = part.maxTapAccelerate + (part.cvMaxTapAccelerate * part.level);
                double weight = part.weight + (part.cvWeight * part.level);
                double fuel = part.batteryFuel + (part.cvBatteryFuel * part.level);

                composeResult.BaseOldPart = part;
                composeResult.costUserGold = CostMatGold;
                fromPartsStatus.partsName.text = part.name;
                fromPartsStatus.partsLevelValue.text = part.level.ToString();
                fromPartsStatus.speed.text = speed.ToString();
                fromPartsStatus.maxSpeed.text = maxSpeed.ToString();
                fromPartsStatus.power.text = power.ToString();
                fromPartsStatus.maxPower.text = maxPower.ToString();
                fromPartsStatus.weight.text = weight.ToString();
                fromPartsStatus.fuel.text = fuel.ToString();

                GarageGraphView graph = fromPartsStatus.graph.GetComponent<GarageGraphView>();
                //グラフのパワー値設定
                graph.maxSpeed = (float)(maxSpeed <= 0 ? 1.25 : maxSpeed);
                graph.speed = (float)(speed <= 0 ? 1.25 : speed);
                graph.power = (float)(power <= 0 ? 1.25 : power);
                graph.maxPower = (float)(maxPower <= 0 ? 1.25 : maxPower);
                graph.weight = (float)(weight <= 0 ? 1.5 : weight);
                graph.fuel = (float)(fuel <= 0 ? 66.25 : fuel);

                //グラフのリミッター値設定
                graph.maxSpeedLimit = 25;
                graph.speedLimit = 25;
                graph.powerLimit = 25;
                graph.maxPowerLimit = 25;
                graph.weightLimit = 30;
                graph.fuelLimit = 1325;

                graph.SetGraphShow();

                //Maxパーツになる場合の制御
                if (part.level >= maxLevel)
                {
                    // At or above the cap, the limit notice replaces both gold displays, the cost
                    // block and the whole button group. This overrides whatever button layout
                    // GetComposeInfo chose.
                    ComponentUtils.SetActiveTransform(midPartStatus.LimitInfo, true);
                    ComponentUtils.SetActiveTransform(fromPartsStatus.UserGold, false);
                    ComponentUtils.SetActiveTransform(toPartsStatus.UserGold, false);
                    ComponentUtils.SetActiveTransform(midPartStatus.ConstInfo, false);
                    ComponentUtils.SetActiveGameobject(Buttons, false);
                }
                else
                {
                    ComponentUtils.SetActiveTransform(midPartStatus.LimitInfo, false);
                    ComponentUtils.SetActiveTransform(fromPartsStatus.UserGold, true);
                    ComponentUtils.SetActiveTransform(toPartsStatus.UserGold, true);
                    ComponentUtils.SetActiveTransform(midPartStatus.ConstInfo, true);
                    ComponentUtils.SetActiveGameobject(Buttons, true);
                }
                //合成前のゴールド
                fromPartsStatus.UserOwnGold.text = HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold.ToString();

                toPartsStatus.partsName.text = part.name;
                // Stars 1 to 5 are shown up to the rarity on both panels. Example: rarity 3 shows
                // Star1 to Star3 and hides Star4 and Star5.
                for (int i = 1; i <= 5; i++)
                {
                    ComponentUtils.SetActiveTransform(fromPartsStatus.RareStarts.FindChild("Star" + i), part.rarity >= i);
                    ComponentUtils.SetActiveTransform(toPartsStatus.RareStarts.FindChild("Star" + i), part.rarity >= i);
                }
                // The middle icon is the base part's sprite, looked up by its partsId and type.
                midPartStatus.ResourcesIcon.sprite = RootManageSingleton.Instance().GetCarSprite(part.partsId, "sprite", part.type);
            }
        }
    }
}
