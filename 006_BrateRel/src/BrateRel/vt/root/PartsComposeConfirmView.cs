/*
 * Drives the parts compose confirmation canvas. InitComposeConfirmView opens the canvas, copies
 * the compose parameters into a result model kept for the view's lifetime, and fills the panels
 * with the base part's levelled stats, stars, graph and gold. At the level cap it hides the gold
 * and buttons instead. Submit sets HomeBaseView.DbRequestIng and dispatches the stored result, and
 * back is ignored while that flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher;

namespace BrateRel.vt.root
{
    public class PartsComposeConfirmView : PartsComposeConfirmBaseView
    {
        /// <summary>
        /// Created once and reused, so each InitComposeConfirmView call overwrites only the fields
        /// it sets. BaseOldPart and costUserGold keep their previous values when the base part has
        /// no unique id.
        /// </summary>
        private ComposeResultModel composeResult = new ComposeResultModel();

        public PartsComposeConfirmView()
        {
        }

        internal void init()
        {
            initComposeConfirmView();
        }

        public void OnBackPartsComposeSelectView()
        {
            // While a request is flagged as in progress, the back button does nothing and the
            // canvas stays open.
            if (!HomeBaseView.DbRequestIng)
            {
                dispatcher.Dispatch("PlaySE", "SE047");
                ComponentUtils.SetActiveTransform(RootBaseModel.GaragePartComposeConfirmCanvas, false);
                // Raycasting on the select canvas is switched back on as this canvas closes, so
                // its controls take input again.
                RootBaseModel.GaragePartComposeMatSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
            }
        }

        public void OnGarageComposeSumitButton()
        {
            // The flag is set before dispatching, so the back button is ignored from this point
            // on.
            HomeBaseView.DbRequestIng = true;
            dispatcher.Dispatch(GarageViewMediaEvent.GaragePartComposeUpdate, composeResult);
        }

        public void InitComposeConfirmView(GaragePartComposeModel composeConfirmModel)
        {
            ComponentUtils.SetActiveTransform(RootBaseModel.GaragePartComposeConfirmCanvas, true);
            composeResult.comparam = composeConfirmModel.comparam;
            // Only a base part with a non-empty unique id fills the panels; otherwise the canvas
            // opens with only comparam updated.
            if (composeConfirmModel.BasePart.uniqueId != string.Empty)
            {
                AllParts basePart = composeConfirmModel.BasePart;
                // Runs before maxLevel and CostMatGold are read below.
                GetComposeInfo(composeConfirmModel, basePart);

                // Each stat is its base value plus per-level growth times level. For example,
                // maxSpeed 10, cvMaxSpeed 0.5 and level 4 give 10 + 0.5 * 4 = 12.
                double nowSpeed = basePart.maxSpeed + basePart.cvMaxSpeed * basePart.level;
                double nowMaxSpeed = basePart.maxTapSpeed + basePart.cvMaxTapSpeed * basePart.level;
                double nowPower = basePart.accelerate + basePart.cvAccelerate * basePart.level;
                double nowMaxPower = basePart.maxTapAccelerate + basePart.cvMaxTapAccelerate * basePart.level;
                double nowWeight = basePart.weight + basePart.cvWeight * basePart.level;
                double nowFuel = basePart.batteryFuel + basePart.cvBatteryFuel * basePart.level;
                double nowCornering = basePart.cornering + basePart.cvCornering * basePart.level;

                composeResult.BaseOldPart = basePart;
                composeResult.costUserGold = CostMatGold;
                fromPartsStatus.partsName.text = basePart.name;
                fromPartsStatus.partsLevelValue.text = string.Format("{0}/{1}", basePart.level, maxLevel);
                fromPartsStatus.speed.text = (nowSpeed).ToString();
                fromPartsStatus.maxSpeed.text = (nowMaxSpeed).ToString();
                fromPartsStatus.power.text = (nowPower).ToString();
                fromPartsStatus.maxPower.text = (nowMaxPower).ToString();
                fromPartsStatus.fuel.text = (nowFuel).ToString();
                fromPartsStatus.cornering.text = (nowCornering).ToString();
                fromPartsStatus.partsWeight.text = nowWeight.ToString();
                GarageGraphView refFromGraphView = fromPartsStatus.graph.GetComponent<GarageGraphView>();
                // Values at or below zero are swapped for fixed fallbacks, so the graph never
                // receives zero or a negative stat.
                refFromGraphView.maxSpeed = (float)(nowMaxSpeed <= 0 ? 1.25 : nowMaxSpeed);
                refFromGraphView.speed = (float)(nowSpeed <= 0 ? 1.25 : nowSpeed);
                refFromGraphView.power = (float)(nowPower <= 0 ? 1.25 : nowPower);
                refFromGraphView.maxPower = (float)(nowMaxPower <= 0 ? 1.25 : nowMaxPower);
                refFromGraphView.cornering = (float)(nowCornering <= 0 ? 1.5 : nowCornering);
                refFromGraphView.fuel = (float)(nowFuel <= 0 ? 66.25 : nowFuel);

                // Axis limits are reset on every call; cornering and fuel use their own scales.
                refFromGraphView.maxSpeedLimit = 25f;
                refFromGraphView.speedLimit = 25f;
                refFromGraphView.powerLimit = 25f;
                refFromGraphView.maxPowerLimit = 25f;
                refFromGraphView.corneringLimit = 30f;
                refFromGraphView.fuelLimit = 1325f;

                refFromGraphView.SetGraphShow();
                // At or above the cap, the limit notice takes the place of the gold rows, arrow,
                // gold title and buttons. Below the cap the same elements are toggled the other
                // way.
                if (basePart.level >= maxLevel)
                {
                    ComponentUtils.SetActiveTransform(midPartStatus.LimitInfo, true);
                    ComponentUtils.SetActiveTransform(fromPartsStatus.UserGold, false);
                    ComponentUtils.SetActiveTransform(toPartsStatus.UserGold, false);
                    ComponentUtils.SetActiveTransform(midPartStatus.ArrowImage, false);
                    ComponentUtils.SetActiveTransform(midPartStatus.GoldTitle, false);
                    ComponentUtils.SetActiveGameobject(Buttons, false);
                }
                else
                {
                    ComponentUtils.SetActiveTransform(midPartStatus.LimitInfo, false);
                    ComponentUtils.SetActiveTransform(fromPartsStatus.UserGold, true);
                    ComponentUtils.SetActiveTransform(toPartsStatus.UserGold, true);
                    ComponentUtils.SetActiveTransform(midPartStatus.ArrowImage, true);
                    ComponentUtils.SetActiveTransform(midPartStatus.GoldTitle, true);
                    ComponentUtils.SetActiveGameobject(Buttons, true);
                }

                fromPartsStatus.UserOwnGold.text = HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold.ToString();

                toPartsStatus.partsName.text = basePart.name;

                // Star i is shown when rarity is at least i, on both panels. For example, rarity 3
                // shows Star1 to Star3 and hides Star4 and Star5.
                for (int i = 1; i <= 5; i++)
                {
                    ComponentUtils.SetActiveTransform(fromPartsStatus.RareStarts.FindChild("Star" + i), (basePart.rarity >= i));
                    ComponentUtils.SetActiveTransform(toPartsStatus.RareStarts.FindChild("Star" + i), (basePart.rarity >= i));
                }

                // The icon sprite is chosen by the part's partsId and type.
                midPartStatus.ResourcesIcon.sprite = RootManageSingleton.Instance().GetCarSprite(basePart.partsId, "sprite", basePart.type);
            }
        }
    }
}
