/*
 * Drives the compose confirmation window. It caches references to the before panel, the after
 * panel, the middle cost and limit area and the buttons under GarageComposeConfirmCanvas, then
 * works out what the base part would become after absorbing the selected parts.
 * initComposeConfirmView must run before GetComposeInfo, because GetComposeInfo writes into those
 * cached Text and Transform fields without checking them. GetComposeInfo also stores the level cap
 * in maxLevel and the gold cost in CostMatGold, and callers read both right after it returns. When
 * the player cannot pay, it swaps the buttons and opens a shortage dialog whose callback,
 * OnShopStart, dispatches the shop and home-back events.
 */
using UnityEngine.UI;
using UnityEngine;
using strange.extensions.mediation.impl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BrateRel.vt.root
{
    public class ComposeConfirmBaseView : GarageBaseView
    {
        // ボタン群の表示・非表示
        protected GameObject Buttons;
        // OKのText
        protected Text OKText;
        // CancelのText
        protected Text CancelText;
        // OKButton
        protected Transform OKButton;
        // MidCancelButton
        protected Transform MidCancelKButton;
        // CancelButton
        protected Transform CancelKButton;
        //base値
        protected ComposeStatusInfo fromPartsStatus = new ComposeStatusInfo();
        //Tobase値
        protected ComposeStatusInfo toPartsStatus = new ComposeStatusInfo();
        //Mid値
        protected ComposeConfirmInfo midPartStatus = new ComposeConfirmInfo();
        //parts max level
        protected int maxLevel;
        //合成費用
        protected int CostMatGold;

        /// <summary>
        /// Holds the UI references for one panel, and the same shape serves both the before and
        /// after panels. initComposeConfirmView fills the six stat label fields (speedText to
        /// fuelText) only for toPartsStatus, so on fromPartsStatus they stay null.
        /// </summary>
        [Serializable]
        protected class ComposeStatusInfo
        {
            public Text partsName;
            public Transform RareStarts;
            public Text partsLevelValue;
            public Text partsStatus;
            public Transform UserGold;
            public Text UserOwnGold;
            public Text partsRare;
            public Text partsLevel;
            public Text speed;
            public Text maxSpeed;
            public Text power;
            public Text maxPower;
            public Text weight;
            public Text fuel;

            /// <summary>
            /// These are the stat caption Texts that SetChangeParm recolors together with their
            /// values. Only the after panel populates them, so only its captions can be passed as
            /// the title argument.
            /// </summary>
            public Text speedText;
            public Text maxSpeedText;
            public Text powerText;
            public Text maxPowerText;
            public Text weightText;
            public Text fuelText;
            public Transform graph;
        }

        /// <summary>
        /// Holds the references in the middle arrow area. ConstInfo carries the gold cost and its
        /// caption, and LimitInfo is the notice that ComposeConfirmView shows instead when the base
        /// part is already at maxLevel.
        /// </summary>
        protected class ComposeConfirmInfo
        {
            public Transform ConstInfo;
            public Text InfoText;
            public Text InfoCostValue;
            public Image ResourcesIcon;
            public Transform LimitInfo;
            public Text LimitText;
        }

        /// <summary>
        /// Looks up children by fixed hierarchy paths, so these strings must match the canvas
        /// layout exactly. Name, rarity, level, gold and status references are reassigned on every
        /// call, while stat, graph and button references are only looked up while still null.
        /// Initlanguage runs last because it writes into the Text references found here.
        /// </summary>
        protected void initComposeConfirmView()
        {
            var from = RootBaseModel.GarageComposeConfirmCanvas.FindChild("Offset/BackGround/Contents/Windows/Image/Info/Before/BackGround/MachineInfo/");
            fromPartsStatus.partsName = from.FindChild("Name/Text").GetComponent<Text>();
            fromPartsStatus.partsRare = from.FindChild("Rare/Text").GetComponent<Text>();
            fromPartsStatus.partsLevel = from.FindChild("Level/Text").GetComponent<Text>();
            fromPartsStatus.RareStarts = from.FindChild("Rare/Starts");
            fromPartsStatus.partsLevelValue = from.FindChild("Level/Value").GetComponent<Text>();
            fromPartsStatus.UserGold = from.FindChild("Gold");
            fromPartsStatus.UserOwnGold = from.FindChild("Gold/Value").GetComponent<Text>();
            fromPartsStatus.partsStatus = from.FindChild("Status/Text").GetComponent<Text>();
            if (fromPartsStatus.speed == null) fromPartsStatus.speed = from.FindChild("GraphBackGround/Speed/Pram").GetComponent<Text>();
            if (fromPartsStatus.maxSpeed == null) fromPartsStatus.maxSpeed = from.FindChild("GraphBackGround/MaxSpeed/Pram").GetComponent<Text>();
            if (fromPartsStatus.power == null) fromPartsStatus.power = from.FindChild("GraphBackGround/Power/Pram").GetComponent<Text>();
            if (fromPartsStatus.maxPower == null) fromPartsStatus.maxPower = from.FindChild("GraphBackGround/MaxPower/Pram").GetComponent<Text>();
            if (fromPartsStatus.weight == null) fromPartsStatus.weight = from.FindChild("GraphBackGround/Weight/Pram").GetComponent<Text>();
            if (fromPartsStatus.fuel == null) fromPartsStatus.fuel = from.FindChild("GraphBackGround/Fuel/Pram").GetComponent<Text>();

            if (fromPartsStatus.graph == null) fromPartsStatus.graph = from.FindChild("GraphBackGround/Graph");

            // Uses the same layout as the before panel, plus the six stat caption Texts that
            // SetChangeParm recolors when a value changes.
            var backVGA = RootBaseModel.GarageComposeConfirmCanvas.FindChild("Offset/BackGround/Contents/Windows/Image/Info/After/BackGround/MachineInfo/");
            toPartsStatus.partsName = backVGA.FindChild("Name/Text").GetComponent<Text>();
            toPartsStatus.partsRare = backVGA.FindChild("Rare/Text").GetComponent<Text>();
            toPartsStatus.partsLevel = backVGA.FindChild("Level/Text").GetComponent<Text>();
            toPartsStatus.RareStarts = backVGA.FindChild("Rare/Starts");
            toPartsStatus.partsLevelValue = backVGA.FindChild("Level/Value").GetComponent<Text>();
            toPartsStatus.UserGold = backVGA.FindChild("Gold");
            toPartsStatus.UserOwnGold = backVGA.FindChild("Gold/Value").GetComponent<Text>();
            toPartsStatus.partsStatus = backVGA.FindChild("Status/Text").GetComponent<Text>();
            if (toPartsStatus.speed == null) toPartsStatus.speed = backVGA.FindChild("GraphBackGround/Speed/Pram").GetComponent<Text>();
            if (toPartsStatus.maxSpeed == null) toPartsStatus.maxSpeed = backVGA.FindChild("GraphBackGround/MaxSpeed/Pram").GetComponent<Text>();
            if (toPartsStatus.power == null) toPartsStatus.power = backVGA.FindChild("GraphBackGround/Power/Pram").GetComponent<Text>();
            if (toPartsStatus.maxPower == null) toPartsStatus.maxPower = backVGA.FindChild("GraphBackGround/MaxPower/Pram").GetComponent<Text>();
            if (toPartsStatus.weight == null) toPartsStatus.weight = backVGA.FindChild("GraphBackGround/Weight/Pram").GetComponent<Text>();
            if (toPartsStatus.fuel == null) toPartsStatus.fuel = backVGA.FindChild("GraphBackGround/Fuel/Pram").GetComponent<Text>();

            if (toPartsStatus.speedText == null) toPartsStatus.speedText = backVGA.FindChild("GraphBackGround/Speed").GetComponent<Text>();
            if (toPartsStatus.maxSpeedText == null) toPartsStatus.maxSpeedText = backVGA.FindChild("GraphBackGround/MaxSpeed").GetComponent<Text>();
            if (toPartsStatus.powerText == null) toPartsStatus.powerText = backVGA.FindChild("GraphBackGround/Power").GetComponent<Text>();
            if (toPartsStatus.maxPowerText == null) toPartsStatus.maxPowerText = backVGA.FindChild("GraphBackGround/MaxPower").GetComponent<Text>();
            if (toPartsStatus.weightText == null) toPartsStatus.weightText = backVGA.FindChild("GraphBackGround/Weight").GetComponent<Text>();
            if (toPartsStatus.fuelText == null) toPartsStatus.fuelText = backVGA.FindChild("GraphBackGround/Fuel").GetComponent<Text>();

            if (toPartsStatus.graph == null) toPartsStatus.graph = backVGA.FindChild("GraphBackGround/Graph");

            // This is the middle column between the two panels, holding the resource icon, the
            // cost block and the max-level notice.
            var mid = RootBaseModel.GarageComposeConfirmCanvas.FindChild("Offset/BackGround/Contents/Windows/Image/Info/Arrow/");
            midPartStatus.ResourcesIcon = mid.FindChild("BackGround/ResourcesIcon").GetComponent<Image>();
            midPartStatus.ConstInfo = mid.FindChild("ConstInfo");
            midPartStatus.InfoText = mid.FindChild("ConstInfo/Text").GetComponent<Text>();
            midPartStatus.InfoCostValue = mid.FindChild("ConstInfo/Value").GetComponent<Text>();
            midPartStatus.LimitInfo = mid.FindChild("LimitInfo");
            midPartStatus.LimitText = mid.FindChild("LimitInfo/Text").GetComponent<Text>();

            // The whole button group is kept as a GameObject so ComposeConfirmView can hide it in
            // one step at the level cap. The three single buttons are kept as Transforms so
            // GetComposeInfo can swap them for the gold shortage case.
            if (Buttons == null) Buttons = RootBaseModel.GarageComposeConfirmCanvas.FindChild("Offset/BackGround/Contents/Buttons").gameObject;
            if (OKText == null) OKText = RootBaseModel.GarageComposeConfirmCanvas.FindChild("Offset/BackGround/Contents/Buttons/Ok/Button/Text").GetComponent<Text>();
            if (CancelText == null) CancelText = RootBaseModel.GarageComposeConfirmCanvas.FindChild("Offset/BackGround/Contents/Buttons/Cancel/Button/Text").GetComponent<Text>();
            if (OKButton == null) OKButton = RootBaseModel.GarageComposeConfirmCanvas.FindChild("Offset/BackGround/Contents/Buttons/Ok");
            if (MidCancelKButton == null) MidCancelKButton = RootBaseModel.GarageComposeConfirmCanvas.FindChild("Offset/BackGround/Contents/Buttons/MidCancel");
            if (CancelKButton == null) CancelKButton = RootBaseModel.GarageComposeConfirmCanvas.FindChild("Offset/BackGround/Contents/Buttons/Cancel");
            Initlanguage();
        }

        /// <summary>
        /// Fills the fixed captions from the label table. Both panels get the same level, rarity
        /// and status captions, and the middle block gets its cost caption.
        /// </summary>
        private void Initlanguage()
        {
            fromPartsStatus.partsLevel.text = LabelUtils.GetLabel("Garage_00000031");
            toPartsStatus.partsLevel.text = LabelUtils.GetLabel("Garage_00000031");
            fromPartsStatus.partsRare.text = LabelUtils.GetLabel("Garage_00000032");
            toPartsStatus.partsRare.text = LabelUtils.GetLabel("Garage_00000032");
            fromPartsStatus.partsStatus.text = LabelUtils.GetLabel("Garage_00000033");
            toPartsStatus.partsStatus.text = LabelUtils.GetLabel("Garage_00000033");
            midPartStatus.InfoText.text = LabelUtils.GetLabel("Garage_00000030");
        }

        /// <summary>
        /// Builds the post-compose preview for BasePart from the master compose parameters: the
        /// gained experience, the resulting level, the gold cost and the resulting stats. It writes
        /// all of these into the after panel. As side effects it sets maxLevel and CostMatGold.
        /// </summary>
        protected void GetComposeInfo(GaragePartComposeModel composeConfirmModel, AllParts BasePart)
        {
            int addExp = 0;
            int level = 0;
            PartsComposeParam partsComposeParam = HomeManageSingleton.Instance().homeManageModel.masterModel.partsComposeParam;
            //Parts ComposeParam
            List<RarityInfo> partsRarityList = partsComposeParam.partsRarityList;
            //Parts LevelUpParam
            List<LvUpInfo> partsLvUpList = partsComposeParam.partsLvUpList;
            // The level cap comes from the rarity entry whose rarity equals the base part's
            // rarity.
            maxLevel = partsComposeParam.partsRarityList.FirstOrDefault(x => x.rarity == BasePart.rarity).maxLevel;

            //合成でプラスされる経験値の計算
            foreach (RarityInfo item in partsRarityList)
            {
                // Each selected part adds the upBaseExp of its own rarity times its level. A part
                // with the same partsId as the base part adds 1.25 times that, rounded. Example:
                // upBaseExp 10 and level 3 give 30, or 37.5 rounded to 38 for a matching partsId,
                // since Math.Round sends halves to the even neighbour.
                foreach (AllParts selectParts in composeConfirmModel.selctPartsList)
                {
                    if (item.rarity == selectParts.rarity)
                    {
                        if (selectParts.partsId == BasePart.partsId)
                        {
                            addExp = addExp + (Convert.ToInt32(Math.Round((1.25 * item.upBaseExp * selectParts.level))));
                        }
                        else
                        {
                            addExp = addExp + (item.upBaseExp * selectParts.level);
                        }
                    }
                }
            }

            //プラスでレベルアップできるかの判定
            int expValue = BasePart.exp + addExp;
            // The index is one below the rarity's value in partsMaxLevelDic. The totalExp of that
            // row is the threshold at or above which the result is clamped to maxLevel.
            int maxExpLevel = GarageBaseView.partsMaxLevelDic[BasePart.rarity] - 1;
            int totalExp = partsLvUpList[maxExpLevel].totalExp;
            // The cost grows with the base part's current level and with the number of selected
            // parts. Example: level 5 with 3 selected parts costs 5 * 150 * 3 = 2250.
            CostMatGold = BasePart.level * 150 * composeConfirmModel.selctPartsList.Count;
            // Scans neighbouring rows for the totalExp range that contains expValue and takes the
            // level of the lower row. Both bounds are inclusive, so a value equal to a boundary
            // also matches the next pair, and the later match wins. Example with totals 0, 100,
            // 250: expValue 120 first matches at i = 2 and takes row 1's level. Reaching the cap
            // threshold sets maxLevel and stops the scan. If no range matches and the cap is not
            // reached, level stays 0.
            for (int i = 1; i < partsLvUpList.Count; i++)
            {
                int up = partsLvUpList[i - 1].totalExp;
                int down = partsLvUpList[i].totalExp;
                if (up <= expValue && expValue <= (down))
                {
                    level = partsLvUpList[i - 1].level;
                }
                if (expValue >= totalExp)
                {
                    level = maxLevel;
                    break;
                }
            }
            //合成後のゴールド
            int userGold = HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold - CostMatGold;
            //ゴールド不足判定
            if (userGold < 0)
            {
                // Shortage path: the after panel shows 0 gold, OK and Cancel are hidden, MidCancel
                // is shown, and then the shortage dialog opens.
                toPartsStatus.UserOwnGold.text = "0";
                ComponentUtils.SetActiveTransform(MidCancelKButton, true);
                ComponentUtils.SetActiveTransform(CancelKButton, false);
                ComponentUtils.SetActiveTransform(OKButton, false);
                string gold = LabelUtils.GetLabel("Gacha_00000014");
                string shop = LabelUtils.GetLabel("CommonName_00000002");
                HomeManageSingleton.Instance().shopConfirmParam.firstShopChangeType = 2;
                // The gold label serves as a format string, with the shop label inserted into it.
                // OnShopStart is passed as the dialog's callback.
                NavigationDialogUtils.OpenCustomLackMessageBox(CustomLackDialogUtils.LackType.gold, string.Format(gold, shop), RootBaseModel.GarageComposeConfirmCanvas, OnShopStart);
            }
            else
            {
                //合成後のゴールド
                toPartsStatus.UserOwnGold.text = userGold.ToString();
                // With enough gold, the OK and Cancel pair is shown and MidCancel is hidden. This
                // reverses the shortage layout, so a window that is reused does not keep the
                // previous buttons.
                ComponentUtils.SetActiveTransform(MidCancelKButton, false);
                ComponentUtils.SetActiveTransform(CancelKButton, true);
                ComponentUtils.SetActiveTransform(OKButton, true);
            }
            //ゴールド減るマーク
            midPartStatus.InfoCostValue.text = CostMatGold.ToString();
            //合成後のレベル
            toPartsStatus.partsLevelValue.text = (level).ToString();
            // Post-compose stats use the computed level itself, not the base level plus a step:
            // each stat is its base value plus its per-level coefficient times that level.
            // Example: maxSpeed 10, cvMaxSpeed 0.5 and level 4 give 12.
            double speed = BasePart.maxSpeed + (BasePart.cvMaxSpeed * level);
            double maxSpeed = BasePart.maxTapSpeed + (BasePart.cvMaxTapSpeed * level);
            double power = BasePart.accelerate + (BasePart.cvAccelerate * level);
            double maxPower = BasePart.maxTapAccelerate + (BasePart.cvMaxTapAccelerate * level);
            double weight = BasePart.weight + (BasePart.cvWeight * level);
            double fuel = BasePart.batteryFuel + (BasePart.cvBatteryFuel * level);

            // Zero or negative stats are replaced with fixed positive fallback values before the
            // graph receives them. All values and limits are assigned before SetGraphShow is
            // called.
            GarageGraphView graph = toPartsStatus.graph.GetComponent<GarageGraphView>();

            //グラフのパワー値設定
            graph.maxSpeed = (float)(maxSpeed <= 0 ? 1.25 : maxSpeed);
            graph.speed = (float)(speed <= 0 ? 1.25 : speed);
            graph.power = (float)(power <= 0 ? 1.25 : power);
            graph.maxPower = (float)(maxPower <= 0 ? 1.25 : maxPower);
            graph.weight= (float)(weight <= 0 ? 1.5 : weight);
            graph.fuel = (float)(fuel <= 0 ? 66.25 : fuel);

            //グラフのリミッター値設定
            graph.maxSpeedLimit = 25;
            graph.speedLimit = 25;
            graph.powerLimit = 25;
            graph.maxPowerLimit = 25;
            graph.weightLimit = 30;
            graph.fuelLimit = 1325;

            // Redraws the after graph from the values and limits just assigned.
            graph.SetGraphShow();
            //グラフの数値
            SetChangeParm((float)(BasePart.maxSpeed + (BasePart.cvMaxSpeed * BasePart.level)), (float)speed, toPartsStatus.speed, toPartsStatus.speedText);
            // Like the line above, each before value is recomputed with the same formula but at
            // BasePart.level. That way SetChangeParm compares the current value with the
            // post-compose value for every stat.
            SetChangeParm((float)(BasePart.maxTapSpeed + (BasePart.cvMaxTapSpeed * BasePart.level)), (float)maxSpeed, toPartsStatus.maxSpeed, toPartsStatus.maxSpeedText);
            SetChangeParm((float)(BasePart.accelerate + (BasePart.cvAccelerate * BasePart.level)), (float)power, toPartsStatus.power, toPartsStatus.powerText);
            SetChangeParm((float)(BasePart.maxTapAccelerate + (BasePart.cvMaxTapAccelerate * BasePart.level)), (float)maxPower, toPartsStatus.maxPower, toPartsStatus.maxPowerText);
            SetChangeParm((float)(BasePart.weight + (BasePart.cvWeight * BasePart.level)), (float)weight, toPartsStatus.weight, toPartsStatus.weightText);
            SetChangeParm((float)(BasePart.batteryFuel + (BasePart.cvBatteryFuel * BasePart.level)), (float)fuel, toPartsStatus.fuel, toPartsStatus.fuelText);
        }

        /// <summary>
        /// Colors a stat value and its caption by the direction of change: red when the stat would
        /// drop, green when it would rise, white when unchanged. It then shows the after value.
        /// Example: before 12 and after 10 turn both red and show 10. The text comes from
        /// float.ToString, so decimals appear in that format.
        /// </summary>
        private void SetChangeParm(float before, float after, Text obj, Text title)
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (before > after)
            {
                obj.color = Color.red;
                title.color = Color.red;
            }
            else if (before < after)
            {
                obj.color = Color.green;
                title.color = Color.green;
            }
            else
            {
                obj.color = Color.white;
                title.color = Color.white;
            }
            obj.text = stringBuilder.Append(after.ToString()).ToString();
        }
        
        /// <summary>
        /// Acts as the shortage dialog's callback. It resets GarageCarChange, then dispatches
        /// LoadHomeShop and HomeBack in that order. ComposeConfirmMediator answers these by playing
        /// a voice, requesting the shop scene, showing the home objects again and dispatching
        /// BackHomeScene.
        /// </summary>
        public void OnShopStart()
        {
            HomeManageSingleton.Instance().GarageCarChange.Reset();
            dispatcher.Dispatch("LoadHomeShop");
            dispatcher.Dispatch(HomeEvent.HomeBack, HomeSceneEvent.None);
        }
    }
}
