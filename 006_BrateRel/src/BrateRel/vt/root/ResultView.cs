/*
 * Fills the post-race result screens and steps through them. init stores the PlayResultModel, then
 * ShowNormalView or ShowEventView fills the first panel and flags a new record. Each button click
 * calls NextViewCheckAndInit, which picks the next panel in a fixed priority: bonus parts, then
 * rank-up, then level-up, then Final. It fills that panel and clears the flag or list it used, so
 * the next click moves on. OpenResultWindow then hides every panel and shows the chosen one, or
 * dispatches BackToHome for Final. In tutorial mode the level-up panel is filled from a bundled
 * JSON resource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

namespace BrateRel.vt.root
{
    /// <summary>
    /// リザルトビュー
    /// </summary>
    public class ResultView : ResulbasetView
    {
        public ResultView(){}

        /// <summary>
        /// playResult must be set here before any Show, record or panel method reads it.
        /// </summary>
        internal void init(PlayResultModel playResultModel)
        {
            playResult = playResultModel;
            InitParameter();
        }
        /// <summary>
        /// アンロード
        /// </summary>
        internal void unInit()
        {
            // Drops the panel parameters, canvas, offsets and result info, so the Show and panel
            // methods must not be called after this.
            this.resultParameter = null;
            this.rankupParameter = null;
            this.levelupParameter = null;
            this.bonusPartsParameter = null;
            this.uicanvas = null;
            this.resultOffset = null;
            this.rankupOffset = null;
            this.levelupOffset = null;
            this.bonusPartsOffset = null;
            this.gameResultInfo = null;
        }


        /// <summary>
        /// Update
        /// </summary>
        private void Update()
        {
        }

        private void ShowAdfurikun()
        {
        }

        #region button ivent
        /// <summary>
        /// ResultButtonクリック時の処理
        /// </summary>
        public void OnClickResultButton()
        {
            // Outside the tutorial the next panel is chosen normally. In the tutorial, the
            // RunResult step is shown and only the tutorial level-up path is prepared, so
            // resultWindow keeps its old value unless isLevelUp is set.
            if (!TutorialManageView.Tutorial)
            {
                NextViewCheckAndInit();
                OpenResultWindow();
            }
            else
            {
                TutorialModelView.TutorialView("RunResult");
                TutorialViewCheckAndInit();
                OpenResultWindow();
            }
        }

        /// <summary>
        /// RankupButtonクリック時の処理
        /// </summary>
        public void OnClickRankupButton()
        {
            // The rank-up and bonus-parts buttons advance the same way, so the next panel depends
            // only on the remaining list and flags, not on which button was pressed.
            NextViewCheckAndInit();
            OpenResultWindow();
        }

        /// <summary>
        /// BonusPartsButtonクリック時の処理
        /// </summary>
        public void OnClickBonusPartsButton()
        {
            NextViewCheckAndInit();
            OpenResultWindow();
        }
        
        /// <summary>
        /// LevelupButtonクリック時の処理
        /// </summary>
        public void OnClickLevelupButton()
        {
            // In the tutorial this button ends the tutorial and dispatches playOverCommand instead
            // of advancing to another panel.
            if (!TutorialManageView.Tutorial)
            {
                NextViewCheckAndInit();
                OpenResultWindow();
            }
            else
            {
                TutorialManageView.Tutorial = false;
                dispatcher.Dispatch(TutorialViewMediaEvent.playOverCommand);
            }
        }
        #endregion

        #region Parameter init view
        /// <summary>
        /// ResultParameter表示
        /// </summary>
        public void ShowNormalView()
        {
            ComponentUtils.SetActiveTransform (resultOffset, true);
            ComponentUtils.SetActiveTransform (eventResultOffset, false);
            string racerId = PlayManageSingleton.Instance ().playManageModel.racerID;
            // Base score is playScore minus both bonuses. For example, a total of 1500 with 200
            // bonus points and 100 course bonus shows 1200, while totalScore shows 1500.
            resultParameter.score.text = (playResult.playScore-playResult.bonusPoint-playResult.bonusScore).ToString ();
            resultParameter.timeRecord.text = DateTimeUtils.GetMinSecTime (playResult.totalTime);
            resultParameter.mileage.text = playResult.mileage.ToString () + "m";
            resultParameter.point.text = playResult.playPoint.ToString ();
            resultParameter.bonusPoint.text = playResult.bonusPoint.ToString();
            resultParameter.medal.text = playResult.medal.ToString ();
            resultParameter.totalScore.text = playResult.playScore.ToString ();
            resultParameter.getGoldPoint.text = playResult.medal.ToString ();
            // Possessed gold is earned medals plus the profile's current gold, for example 50 +
            // 1000 shows 1050. The profile value itself is not changed here.
            resultParameter.possessionGoldPoint.text = (playResult.medal + HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold).ToString();
            resultParameter.charaBalloonText.text = PlayManageSingleton.Instance().playManageModel.carInfoObject.tapInfoObject.chat2;
            resultParameter.bonusCoursePoint.text = playResult.bonusScore.ToString();
            // A new record needs playScore strictly above the stored bestScore; a tie shows no
            // badge. sendType becomes newRecord, though a later OpenResultWindow call overwrites
            // it.
            if(playResult.playScore > PlayManageSingleton.Instance ().playManageModel.gameCoefficientObject.bestScore){
                dispatcher.Dispatch("PlaySE","SE014");
                ComponentUtils.SetActiveTransform(resultParameter.newRecord, true);
                sendType = SendType.newRecord;
            }
            ShowAdfurikun();
            resultParameter.character.sprite = RootManageSingleton.Instance ().GetRacerSprite (racerId, RacerSpriteType.HomeResultMax);
        }

        /// <summary>
        /// EventResultParameter表示
        /// </summary>
        public void ShowEventView()
        {
            ComponentUtils.SetActiveTransform (resultOffset, false);
            ComponentUtils.SetActiveTransform (eventResultOffset, true);
            eventResultParameter.mileage.text = playResult.mileage.ToString() + "m";
            eventResultParameter.getGold.text = playResult.medal.ToString ();
            eventResultParameter.possessionGold.text = (playResult.medal + HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold).ToString();
            eventResultParameter.score.text = (playResult.playScore-playResult.bonusPoint-playResult.bonusScore).ToString ();
            eventResultParameter.bonus.text = playResult.bonusPoint.ToString ();
            eventResultParameter.total.text = playResult.playScore.ToString ();
            eventResultParameter.bonusCoursePoint.text = playResult.bonusScore.ToString ();

            // The NPC's chat line and racer sprite are shown only when an EventNPC race ended in
            // CarMainFaildOver; every other outcome shows the player's racer.
            if (PlayManageSingleton.Instance ().playModelType == PlayModelType.EventNPC &&
                CarViewBase.GameState == GameState.CarMainFaildOver) {
                eventResultParameter.charaBalloonText.text = PlayManageSingleton.Instance ().playManageModel.npcInfoObject.tapInfoObject.chat2;
                eventResultParameter.character.sprite = RootManageSingleton.Instance().GetRacerSprite (PlayManageSingleton.Instance ().playManageModel.npcInfoObject.machineObject.racerId, RacerSpriteType.HomeResultMax);
            }
            else {
                // キャラクターバルーン
                eventResultParameter.charaBalloonText.text = PlayManageSingleton.Instance ().playManageModel.carInfoObject.tapInfoObject.chat2;
                eventResultParameter.character.sprite = RootManageSingleton.Instance().GetRacerSprite(PlayManageSingleton.Instance ().playManageModel.racerID, RacerSpriteType.HomeResultMax);
            }

            // Event races decide the new-record badge here instead of comparing against bestScore.
            EventNewRecordUpdate();
            ShowAdfurikun();
        }

		public void IndicatorControl(bool enabledFlag)
		{
			// The Return button is found by its hierarchy path under resultOffset, so renaming any
			// object on that path breaks the lookup.
			Transform buttonsTransform = resultOffset.FindChild("ResultInfo/GameResult/Offset/Buttons/Return");
			Button resultBtn = buttonsTransform.GetComponent<Button>();
			resultBtn.enabled = enabledFlag;
		}

		public void eventIndicatorControl(bool enabledFlag)
		{
			// Same lookup as IndicatorControl, but under the event result panel.
			Transform buttonsTransform = eventResultOffset.FindChild("ResultInfo/GameResult/Offset/Buttons/Return");
			Button resultBtn = buttonsTransform.GetComponent<Button>();
			resultBtn.enabled = enabledFlag;
		}

        /// <summary>
        /// ResultWindowOpen
        /// </summary>
        private void OpenResultWindow()
        {
            // All five panels are hidden first, so after the switch only the chosen panel is
            // visible, or none for Final.
            ComponentUtils.SetActiveTransform (resultOffset, false);
            ComponentUtils.SetActiveTransform (eventResultOffset, false);
            ComponentUtils.SetActiveTransform (rankupOffset, false);
            ComponentUtils.SetActiveTransform (levelupOffset, false);
            ComponentUtils.SetActiveTransform (bonusPartsOffset, false);
            // sendType becomes rankup only for the Rank-up panel. Every other case sets it to
            // result, replacing any newRecord set by the Show methods.
            switch (resultWindow) {
            case ResultWindow.BonusParts:
                ComponentUtils.SetActiveTransform (bonusPartsOffset, true);
                sendType = SendType.result;
                break;
            case ResultWindow.Rankup:
                ComponentUtils.SetActiveTransform (rankupOffset, true);
                sendType = SendType.rankup;
                dispatcher.Dispatch ("PlaySE", "SE032");
                break;
            case ResultWindow.Levelup:
                ComponentUtils.SetActiveTransform (levelupOffset, true);
                sendType = SendType.result;
                dispatcher.Dispatch ("PlaySE", "SE030");
                break;
            case ResultWindow.Final:
                sendType = SendType.result;
                // Final shows no panel and dispatches BackToHome.
                dispatcher.Dispatch (ResultEvent.BackToHome);
                break;
            }
        }
        #endregion

        #region Atter Parameter init View
        /// <summary>
        /// 次に表示するビューのチェックと初期化
        /// </summary>
        private void NextViewCheckAndInit()
        {
            string racerId  = PlayManageSingleton.Instance ().playManageModel.racerID;
            // machineID is read from the level-up info on every call, whichever panel is chosen,
            // so gameResultInfo must be set.
            machineID = gameResultInfo.levelupInfoObject.carID;

            List<BonusItemInfo> bonusItemList = PlayManageSingleton.Instance().acquisitionItem;
            // Bonus parts take priority. The shared acquisitionItem list is cleared after use, so
            // the next call falls through to rank-up, level-up or Final.
            if(bonusItemList != null && bonusItemList.Count != 0)
            {
                resultWindow = ResultWindow.BonusParts;
                BounsItemInit(bonusItemList);
                PlayManageSingleton.Instance().acquisitionItem.Clear();
            }
            else if(isRankUp)
            {
                resultWindow = ResultWindow.Rankup;
                List<RankInfo> rankupInfoList = gameResultInfo.rankUpInfoObject.rankupInfoList;
                // ランクアップ初期化
                // set: 1
                rankupParameter.itemImage_1.enabled = false;
                // The three rank-up slots are blanked first, so slots beyond the reward count stay
                // hidden; SetRankUpBonusItem fills slots only for indexes 0 to 2.
                rankupParameter.itemText_1.text = string.Empty;
                // set: 2
                rankupParameter.itemImage_2.enabled = false;
                rankupParameter.itemText_2.text = string.Empty;
                // set: 3
                rankupParameter.itemImage_3.enabled = false;
                rankupParameter.itemText_3.text = string.Empty;
                for(int i = 0; i < rankupInfoList.Count; i++){
                    SetRankUpBonusItem(i, rankupInfoList[i]);
                }
                // キャラクター表示
                rankupParameter.character.sprite = RootManageSingleton.Instance ().GetRacerSprite(racerId, RacerSpriteType.HomeResultMax);
                // Shows the PlayResult_00010001 label followed by the new rank level.
                rankupParameter.rankLevel.text = new StringBuilder(LabelUtils.GetLabel("PlayResult_00010001")).Append(gameResultInfo.rankUpInfoObject.rankLevel).ToString();
                // Clearing isRankUp makes the next click move on to level-up or Final.
                isRankUp = false;
            }
            else if (isLevelUp)
            {
                resultWindow = ResultWindow.Levelup;
                LevelupInfo levelupinfo = gameResultInfo.levelupInfoObject;
                // The machine is matched by carUniqueId in the home model and used immediately, so
                // it must exist there or the next line fails.
                AllMachine findMachineData = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allMachineList.FirstOrDefault(x=> x.uniqueId.Equals(gameResultInfo.levelupInfoObject.carUniqueId));
                // レベルアップ通知の初期化
                string beforeLevel = findMachineData.level.ToString();
                // The old level is saved as text before the home model's level and exp are
                // overwritten, so the panel can show both before and after.
                findMachineData.level = levelupinfo.level;
                findMachineData.exp = levelupinfo.exp;
                levelupParameter.beforeLevel.text = beforeLevel;
                levelupParameter.level.text = levelupinfo.level.ToString();
                // キャラクター表示
                levelupParameter.character.sprite = RootManageSingleton.Instance().GetRacerSprite(racerId, RacerSpriteType.HomeResultMax);
                // 変化数値
                SetChangeParm(levelupinfo.maxSpeedOld,levelupinfo.maxSpeedNew, levelupParameter.speedChange, levelupParameter.speedText);
                // Each stat row shows its new value, colored by whether it rose, fell or stayed
                // the same.
                SetChangeParm(levelupinfo.maxTapSpeedOld,levelupinfo.maxTapSpeedNew, levelupParameter.maxSpeedChange, levelupParameter.maxSpeedText);
                SetChangeParm(levelupinfo.accelerateOld, levelupinfo.accelerateNew, levelupParameter.powerChange, levelupParameter.powerText);
                SetChangeParm(levelupinfo.maxTapAccelerateOld, levelupinfo.maxTapAccelerateNew, levelupParameter.maxPowerChange, levelupParameter.maxPowerText);
                SetChangeParm(levelupinfo.corneringOld, levelupinfo.corneringNew, levelupParameter.corneringChange, levelupParameter.corneringText);
                SetChangeParm(levelupinfo.batteryFuelOld, levelupinfo.batteryFuelNew, levelupParameter.fuelChange, levelupParameter.fuelText);
                GarageGraphView garageGraph = levelupParameter.graph.GetComponent<GarageGraphView>();  // level_graph
                // speed
                garageGraph.maxSpeed = (float)levelupinfo.maxTapSpeedNew; // to
                garageGraph.speed = (float)levelupinfo.maxSpeedNew; // ma
                // power
                garageGraph.power = (float)levelupinfo.accelerateNew; // pa
                garageGraph.maxPower = (float)levelupinfo.maxTapAccelerateNew; //to
                // fuel
                garageGraph.fuel = (float)levelupinfo.batteryFuelNew;
                // cornering
                garageGraph.cornering = (float)levelupinfo.corneringNew;
                // Limit
                MasterConstData mmd = HomeManageSingleton.Instance().homeManageModel.masterModel.masterConstData;
                garageGraph.maxSpeedLimit = (float)mmd.maxTapSpeedLimit;
                garageGraph.speedLimit = (float)mmd.maxSpeedLimit;
                garageGraph.powerLimit = (float)mmd.accelerateLimit;
                garageGraph.maxPowerLimit = (float)mmd.maxTapAccelerateLimit;
                garageGraph.fuelLimit = (float)mmd.batteryFuelLimit;
                garageGraph.corneringLimit = (float)mmd.corneringLimit;
                // SetGraphShow runs only after all six new values and six master-data limits are
                // set on the graph.
                garageGraph.SetGraphShow();
                // 重さ
                levelupParameter.weight.text = levelupinfo.weightNew.ToString();
                // マシン
                levelupParameter.car.sprite = RootManageSingleton.Instance().GetCarSprite(machineID, "sprite", 7);  //カー写真
                // Clearing isLevelUp makes the next click reach Final.
                isLevelUp = false;
            }
            else{
                // Once the list is empty and both flags are cleared, OpenResultWindow dispatches
                // BackToHome.
                resultWindow = ResultWindow.Final;
            }
        }
        #endregion

        #region Animation
        /// <summary>
        /// Tutorial version of the level-up branch. It reads LevelupInfo from the TutorialResult
        /// text asset with LitJson, shows the before level as 1, and does not touch the home
        /// machine model.
        /// </summary>
        public void TutorialViewCheckAndInit()
        {
            if (isLevelUp)
            {
                string racerId  = PlayManageSingleton.Instance ().playManageModel.racerID;
                resultWindow = ResultWindow.Levelup;
                TextAsset trInfo = Resources.Load("Tutorial/initJson/TutorialResult") as TextAsset;
                LevelupInfo levelupinfo = JsonMapper.ToObject<LevelupInfo>(trInfo.ToString());
                levelupParameter.beforeLevel.text = "1";
                levelupParameter.level.text = levelupinfo.level.ToString();
                // キャラクター表示
                levelupParameter.character.sprite = RootManageSingleton.Instance().GetRacerSprite(racerId, RacerSpriteType.HomeResultMax);
                // 変化数値
                SetChangeParm(levelupinfo.maxSpeedOld,levelupinfo.maxSpeedNew, levelupParameter.speedChange, levelupParameter.speedText);
                SetChangeParm(levelupinfo.maxTapSpeedOld,levelupinfo.maxTapSpeedNew, levelupParameter.maxSpeedChange, levelupParameter.maxSpeedText);
                SetChangeParm(levelupinfo.accelerateOld, levelupinfo.accelerateNew, levelupParameter.powerChange, levelupParameter.powerText);
                SetChangeParm(levelupinfo.maxTapAccelerateOld, levelupinfo.maxTapAccelerateNew, levelupParameter.maxPowerChange, levelupParameter.maxPowerText);
                SetChangeParm(levelupinfo.corneringOld, levelupinfo.corneringNew, levelupParameter.corneringChange, levelupParameter.corneringText);
                SetChangeParm(levelupinfo.batteryFuelOld, levelupinfo.batteryFuelNew, levelupParameter.fuelChange, levelupParameter.fuelText);
                GarageGraphView garageGraph = levelupParameter.graph.GetComponent<GarageGraphView>();  // level_graph
                // speed
                garageGraph.maxSpeed = (float)levelupinfo.maxTapSpeedNew; // to
                garageGraph.speed = (float)levelupinfo.maxSpeedNew; // ma
                // power
                garageGraph.power = (float)levelupinfo.accelerateNew; // pa
                garageGraph.maxPower = (float)levelupinfo.maxTapAccelerateNew; //to
                // fuel
                garageGraph.fuel = (float)levelupinfo.batteryFuelNew;
                // cornering
                garageGraph.cornering = (float)levelupinfo.corneringNew;
                // Limit
                MasterConstData mmd = HomeManageSingleton.Instance().homeManageModel.masterModel.masterConstData;
                garageGraph.maxSpeedLimit = (float)mmd.maxTapSpeedLimit;
                garageGraph.speedLimit = (float)mmd.maxSpeedLimit;
                garageGraph.powerLimit = (float)mmd.accelerateLimit;
                garageGraph.maxPowerLimit = (float)mmd.maxTapAccelerateLimit;
                garageGraph.fuelLimit = (float)mmd.batteryFuelLimit;
                garageGraph.corneringLimit = (float)mmd.corneringLimit;
                garageGraph.SetGraphShow();
                // This local machineID is used only for the car sprite, so the class field is left
                // as it was.
                string machineID = levelupinfo.carID;
                // 重さ
                levelupParameter.weight.text = levelupinfo.weightNew.ToString();
                // マシン
                levelupParameter.car.sprite = RootManageSingleton.Instance().GetCarSprite(machineID, "sprite", 7);  //カー写真
                isLevelUp = false;
            }
        }

        /// <summary>
        /// TutorialResultWindowOpen
        /// </summary>
        private void TutorialOpenResultWindow()
        {
            // Shows only the level-up panel and sets sendType to result, whatever resultWindow
            // holds.
            ComponentUtils.SetActiveTransform (resultOffset, false);
            ComponentUtils.SetActiveTransform (eventResultOffset, false);
            ComponentUtils.SetActiveTransform (rankupOffset, false);
            ComponentUtils.SetActiveTransform (levelupOffset, true);
            ComponentUtils.SetActiveTransform (bonusPartsOffset, false);
            sendType = SendType.result;
            dispatcher.Dispatch ("PlaySE", "SE030");
        }
        #endregion

        #region SetComponent
        private void SetChangeParm(double before, double after, Text obj, Text title)
        {
            StringBuilder sb = new StringBuilder ();
            // Both the value and its label turn red when the stat fell, green when it rose, and
            // white when unchanged. For example, 120 to 135 is green with the text 135.
            if (before > after){
                obj.color = Color.red;
                title.color = Color.red;
            }
            else if (before < after){
                obj.color = Color.green;
                title.color = Color.green;
            }
            else {
                obj.color = Color.white;
                title.color = Color.white;
            }
            obj.text = after.ToString();
        }

        private void SetRankUpBonusItem(int index, RankInfo rankInfo)
        {
            Sprite sprite = null;
            // typeL is matched to RankUpBouns by name through its string form. Most types add the
            // CommonUnit_00000001 label and bounsUp adds %, while gold adds nothing: 3 gold shows
            // 3, and 10 for bounsUp shows 10%.
            RankUpBouns rankUpBouns = EnumUtils.ParseEnum<RankUpBouns>(rankInfo.typeL.ToString());
            string value = rankInfo.itemNum.ToString();
            string itemId = rankInfo.itemID;
            switch(rankUpBouns)
            {
            case RankUpBouns.star:
                sprite = Resources.Load<Sprite>("Sprite/LoginBonus/Item_star");
                value += LabelUtils.GetLabel("CommonUnit_00000001");
                break;                
            case RankUpBouns.freeStar:
                sprite = Resources.Load<Sprite>("Sprite/LoginBonus/Item_star");
                value += LabelUtils.GetLabel("CommonUnit_00000001");
                break;                
            case RankUpBouns.gold:
                sprite = Resources.Load<Sprite>("Sprite/LoginBonus/Item_gold");
                break;
            case RankUpBouns.flag:
                sprite = Resources.Load<Sprite>("Sprite/LoginBonus/Item_vitality");
                value += LabelUtils.GetLabel("CommonUnit_00000001");
                break;
            case RankUpBouns.bounsUp:
                sprite = Resources.Load<Sprite>("Sprite/LoginBonus/Item_1");
                value += "%";
                break;
            case RankUpBouns.machine:
                // Machine rewards use the fixed sprite type 7, while parts use rankInfo.typeM.
                sprite = RootManageSingleton.Instance().GetCarSprite(itemId, "sprite", 7);  //カー写真
                value += LabelUtils.GetLabel("CommonUnit_00000001");
                break;
            case RankUpBouns.parts:
                sprite = RootManageSingleton.Instance().GetCarSprite(itemId, "sprite", rankInfo.typeM);
                value += LabelUtils.GetLabel("CommonUnit_00000001");
                break;
            }
            // Only indexes 0 to 2 have slots. A type outside the first switch leaves the sprite
            // null, but the slot is still enabled and shows its text.
            switch(index)
            {
            case 0:
                rankupParameter.itemImage_1.enabled = true;
                rankupParameter.itemImage_1.sprite = sprite;
                rankupParameter.itemImage_1.SetNativeSize();
                rankupParameter.itemText_1.text = value;
                break;
            case 1:
                rankupParameter.itemImage_2.enabled = true;
                rankupParameter.itemImage_2.sprite = sprite;
                rankupParameter.itemImage_2.SetNativeSize();
                rankupParameter.itemText_2.text = value;
                break;
            case 2:
                rankupParameter.itemImage_3.enabled = true;
                rankupParameter.itemImage_3.sprite = sprite;
                rankupParameter.itemImage_3.SetNativeSize();
                rankupParameter.itemText_3.text = value;
                break;
            }
        }

        /// <summary>
        /// ボーナス部品初期化
        /// </summary>
        private void BounsItemInit(List<BonusItemInfo> argList)
        {
            // Each item goes to the slot matching its index; there are five slots, so items past
            // the fifth are not shown.
            for(int i = 0; i < argList.Count; i++)
            {
                SetBounsItemActive(i, argList[i]);
            }
            // ウィークのパーツの場合
            if(PlayManageSingleton.Instance().courseInfo.courseType == (int)CourseType.Week)
            {
                // A title is shown only for Week or Event courses, and neither title is hidden
                // here for other course types.
                ComponentUtils.SetActiveTransform(bonusPartsParameter.WeekTitleTransform, true);
            }
            // イベントのパーツの場合
            else if(PlayManageSingleton.Instance().courseInfo.courseType == (int)CourseType.Event)
            {
                ComponentUtils.SetActiveTransform(bonusPartsParameter.EventTitleTransform, true);
            }
        }

        private void SetBounsItemActive(int index, BonusItemInfo argObj)
        {
            // dropItemType is matched to DropItemType by name. An unlisted type leaves the sprite
            // null, but its slot is still activated.
            DropItemType type = EnumUtils.ParseEnum<DropItemType>(argObj.dropItemType.ToString());
            Sprite sprite = null;
            switch(type)
            {
            case DropItemType.FreeStar:
                sprite = Resources.Load<Sprite>("Sprite/LoginBonus/Item_star");
                break;
            case DropItemType.Gold:
                sprite = Resources.Load<Sprite>("Sprite/LoginBonus/Item_gold");
                break;
            case DropItemType.Flag:
                sprite = Resources.Load<Sprite>("Sprite/LoginBonus/Item_vitality");
                break;
            case DropItemType.Parts:
                sprite = RootManageSingleton.Instance().GetCarSprite(argObj.partsId, "sprite", argObj.partsType);
                break;
            }
            switch(index)
            {
            case 0:
                ComponentUtils.SetActiveTransform(bonusPartsParameter.parts1.transform, true);
                bonusPartsParameter.parts1.sprite = sprite;
                break;
            case 1:
                ComponentUtils.SetActiveTransform(bonusPartsParameter.parts2.transform, true);
                bonusPartsParameter.parts2.sprite = sprite;
                break;
            case 2:
                ComponentUtils.SetActiveTransform(bonusPartsParameter.parts3.transform, true);
                bonusPartsParameter.parts3.sprite = sprite;
                break;
            case 3:
                ComponentUtils.SetActiveTransform(bonusPartsParameter.parts4.transform, true);
                bonusPartsParameter.parts4.sprite = sprite;
                break;
            case 4:
                ComponentUtils.SetActiveTransform(bonusPartsParameter.parts5.transform, true);
                bonusPartsParameter.parts5.sprite = sprite;
                break;
            }
        }
        #endregion

        #region Event
        public void EventNewRecordUpdate()
        {
            // Set when any configured event goal counts as new. A bestParameter of 0 means no
            // previous record, so any qualifying run counts.
            bool evnetNewCheck = false;
            // 総距離系
            var totalDisItem = PlayManageSingleton.Instance ().eventInfo.eventTypeInfo.FirstOrDefault(x => x.eventPlayType == EventResultType.EventTotalDis);
            if (totalDisItem != null) {
                ComponentUtils.SetActiveTransform (eventResultParameter.totalDisTrans, true);
                // Total distance adds this run to the stored total: 300 now plus 1200 stored shows
                // 1500. Any total-distance goal always counts as a new record.
                if (totalDisItem.bestParameter == 0){
                    eventResultParameter.totalDistance.text = playResult.mileage.ToString();
                }else{
                    eventResultParameter.totalDistance.text = (playResult.mileage + totalDisItem.bestParameter).ToString();
                }
                evnetNewCheck = true;
            }else{
                ComponentUtils.SetActiveTransform (eventResultParameter.totalDisTrans, false);
            }

            // ベスト系
            var bestDisItem = PlayManageSingleton.Instance ().eventInfo.eventTypeInfo.FirstOrDefault(x => x.eventPlayType == EventResultType.EventBestDis);
            if (bestDisItem != null) {
                if (bestDisItem.bestParameter == 0){
                    evnetNewCheck = true;
                }else if (playResult.mileage > bestDisItem.bestParameter) {
                    evnetNewCheck = true;
                }
            }

            var bestTimeItem = PlayManageSingleton.Instance ().eventInfo.eventTypeInfo.FirstOrDefault(x => x.eventPlayType == EventResultType.EventBestTime);
            // Best time is judged only when checkGoalMap reports the goal mileage reached, and a
            // lower time wins: a stored 95 is beaten by 90.
            if (bestTimeItem != null && PlayManageSingleton.Instance ().checkGoalMap (playResult.mileage, checkGoalType.IsRunGoalMileage)) {
                if (bestTimeItem.bestParameter == 0){
                    evnetNewCheck = true;
                }else if (bestTimeItem.bestParameter > playResult.totalTime) {
                    evnetNewCheck = true;
                }
            }

            var maxSpeedItem = PlayManageSingleton.Instance ().eventInfo.eventTypeInfo.FirstOrDefault(x => x.eventPlayType == EventResultType.EventMaxSpeed);
            if (maxSpeedItem != null) {
                if (maxSpeedItem.bestParameter == 0){
                    evnetNewCheck = true;
                }else if (playResult.runMaxSpeed > maxSpeedItem.bestParameter) {
                    evnetNewCheck = true;
                }
            }

            var moneyItem = PlayManageSingleton.Instance ().eventInfo.eventTypeInfo.FirstOrDefault(x => x.eventPlayType == EventResultType.EventGold);
            // The gold and checkpoint goals need a non-zero result before comparing, so a run with
            // 0 medals never sets a gold record.
            if (moneyItem != null && playResult.medal != 0) {
                if (moneyItem.bestParameter == 0){
                    evnetNewCheck = true;
                }else if (playResult.medal > moneyItem.bestParameter) {
                    evnetNewCheck = true;
                }
            }

            var checkPointItem = PlayManageSingleton.Instance ().eventInfo.eventTypeInfo.FirstOrDefault(x => x.eventPlayType == EventResultType.EventCheckPoint);
            if (checkPointItem != null && playResult.bonusNum > 0) {
                if (checkPointItem.bestParameter == 0){
                    evnetNewCheck = true;
                }else if (playResult.bonusNum > checkPointItem.bestParameter) {
                    evnetNewCheck = true;
                }
            }

            var eventNpcItem = PlayManageSingleton.Instance ().eventInfo.eventTypeInfo.FirstOrDefault(x => x.eventPlayType == EventResultType.EventNPC);
            // In NPC events, only a CarMainWinOver finish counts, and a win always counts as new.
            if (eventNpcItem != null && CarViewBase.GameState == GameState.CarMainWinOver) {
                evnetNewCheck = true;
            }

            // A new record dispatches PlaySE, shows the badge and sets sendType to newRecord until
            // OpenResultWindow replaces it.
            if (evnetNewCheck) {
                dispatcher.Dispatch ("PlaySE", "SE014");
                ComponentUtils.SetActiveTransform (eventResultParameter.newRecord, true);
                sendType = SendType.newRecord;
            }
        }
        #endregion
    }
}
