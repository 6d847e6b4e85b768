/*
 * Builds and runs the in-race heads-up display for the player's car and, in event races, for a
 * rival car. Initialize looks up each HUD element by its path under the chosen UI canvas, the
 * cut-in canvas, the option canvas and the cornering canvas. It stores most of them in a fresh
 * UiConfiguration and keeps animators and particle systems in fields, then creates the equipped
 * skill-part icons. The tap-gauge methods read and write the counts, limits and landing flag kept
 * in carMainView.stableInfo. They recolour the gauge, move its cursor and switch the tap and
 * accelerate buttons. Every other method uses references that Initialize sets, so Initialize has
 * to run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
    /// <summary>
    /// MainGameContextから使用されるUI基底クラス
    /// ゲーム中の描画データを保持したりアニメーションを再生する。
    /// </summary>
    public class UIViewBase : View
    {
        #region Public, Protected Variable

        /// <summary>
        /// HideInInspector keeps this public field out of the Unity Inspector while other code can
        /// still set it; it starts as true.
        /// </summary>
        [HideInInspector]
        public bool isHasTimeBouns = true;

        /// <summary>UICanvasのゲームオブジェクト</summary>
        protected Transform uiCanvas;

        /// <summary>CarContextRootのゲームオブジェクト</summary>
        protected Transform carContextRoot;

        /// <summary>OptionCanvasのゲームオブジェクト</summary>
        protected Transform optionCanvas;

        /// <summary>CutInCanvasのゲームオブジェクト</summary>
        protected Transform cutinCanvas;

        /// <summary>ゲーム開始のキャラクター画像</summary>
        protected Transform runStart;

        /// <summary>ポーズ終了しタイム開始のキャラクター画像</summary>
        protected Transform resumeCountdown;

        /// <summary>パーツリスト</summary>
        protected Transform partsSkillList;

        /// <summary>車モデル(プレイヤー)</summary>
        public CarView carMainView;

        /// <summary>車モデル(NPC)</summary>        
        public CarView carNPCView;

        /// <summary>直線のゲーム</summary>
        protected Transform startPoint;

        /// <summary>終点のゲーム</summary>
        protected Transform endPoint;

        /// <summary>車のポイント</summary>
        protected Transform carPoint;

        /// <summary>スキルがゲージに加算されているか否かを判定する[true:加算されている Fales:されていない]</summary>
        [HideInInspector]
        public bool isSkillGagueAdd;

        /// <summary>スキルがゲージに加算されているか否かを判定する[true:加算されている Fales:されていない]</summary>
        [HideInInspector]
        public bool isNpcSkillGagueAdd;

        /// <summary>
        /// Holder of the six part-count texts; Initialize looks it up only when it is still null,
        /// and it must be resolved before the partsMotorNum to partsWheelNum lookups that read its
        /// children.
        /// </summary>
        [HideInInspector]
        public Transform PartsList;

        /// <summary>
        /// Holder of the unknown-part counter; Initialize reads UnknownPartsNum from it, and the
        /// unknown-item particle is found under that counter.
        /// </summary>
        [HideInInspector]
        public Transform UnknownParts;

        /// <summary>エア入力ゲージ Lineのエフェクトアニメーション</summary>
        protected Animator lineEffectAnima;

        /// <summary>入力ボタン　ドンではなくカチャの音に合わせて動く入力ボタンのアニメーション</summary>
        protected Animator tapButtonAnima;

        /// <summary>オート/エア入力ゲージ 入力数が多くなるほど数字の横の部分が遅れて伸びるアニメーション</summary>
        protected Animator tapCountAnima;

        /// <summary>アクセルボタンのアニメーション</summary>        
        protected Animator acceAnima;

        /// <summary>入力ゲージ背景のアニメーション</summary>
        protected Animator warnAnimator;

        /// <summary>Bonus Chanceアニメーション</summary>
        protected Animator bonusChanceAnima;

        /// <summary>isBonus Chanceアニメーション</summary>        
        protected Animator bonusChanceIsAnima;

        /// <summary>RUNブーストのアニメーション</summary>
        protected Animator runBoostImage;

        /// <summary>Ultra Gear使用時のアニメーション</summary>
        /// 上表示
        protected Animator ultraGearImage;
        /// 下表示アイコン
        protected Animator ultraGearIconAnimation;

        /// <summary>Dashエフェクトのアニメーション設定(アニメーションコンポーネント)</summary>
        protected Animator dashEffectAnimator;

        /// <summary>ItemParticle</summary>
        protected ParticleSystem bonusItemParticle;
        /// <summary>
        /// Particle found under the unknown-part counter's GetBonusItem child, the counterpart of
        /// bonusItemParticle, which sits under the tire counter.
        /// </summary>
        protected ParticleSystem unBonusItemParticle;

        /// <summary>BatteryChargeエフェクトのアニメーション設定(パーティクル)</summary>
        protected ParticleSystem BatteryChargeEffect;

        /// <summary>Boostエフェクトのアニメーション設定(パーティクル)</summary>
        protected ParticleSystem boostParticle;

        /// <summary>バッテリー画像等の参照を管理する</summary>
        /// 通常状態のアイコン
        protected Transform batteryNormalIcon;
        /// バッテリー黄色状態のアイコン
        protected Transform batteryYellowIcon;
        /// バッテリー赤色状態のアイコン
        protected Transform batteryRedIcon;
        /// バッテリー通常状態のゲージ
        protected Transform batteryNormalGauge;
        /// バッテリー黄色状態のゲージ
        protected Transform batteryYellowGauge;
        /// バッテリー赤色状態のゲージ
        protected Transform batteryRedGauge;
        /// バッテリー青色状態のゲージ
        protected Transform batteryBlueGauge;
        /// バッテリー白状態のゲージ
        public Transform batteryWhiteGauge;

        /// スキルの白状態のゲージ
        public Transform skillGaugeWhite;
             
        /// <summary>装備しているスキルパーツ</summary>
        public GameObject[] partSkill;



        /// <summary>視点切り替え用　右コーナーリング ボタン</summary>
        protected Transform rightCorneringButton;

        /// <summary>視点切り替え用　左コーナーリング ボタン</summary>
        protected Transform leftCorneringButton;
        
        /// <summary>視点切り替え用　アイコンの割れてるオブジェクト</summary>
        protected Transform invalidButtonIcon;

        /// <summary>視点切り替え用　アイコンの割れてるオブジェクト</summary>
        protected Transform invalidButtonIcon1;

        /// <summary>視点切り替え用　アイコンの割れてるオブジェクト</summary>
        protected Transform invalidButtonActiveIcon;

        /// <summary>視点切り替え用　阻止ボタンのイン判定リング</summary>
        public Transform inTimingRingRight;

        /// <summary>視点切り替え用　阻止ボタンのアウト判定リング</summary>
        public Transform outTimingRingRight;

        /// <summary>視点切り替え用　阻止ボタンのイン判定リング</summary>
        public Transform inTimingRingLeft;

        /// <summary>視点切り替え用　阻止ボタンのアウト判定リング</summary>
        public Transform outTimingRingLeft;

        /// <summary>視点切り替え用　成功・失敗の判定テキスト（右用）</summary>
        public Animator TapResultRight;

        /// <summary>視点切り替え用　成功・失敗の判定テキスト（左用）</summary>
        public Animator TapResultLeft;

		/// <summary>チュートリアルかメジャ否かを判定する</summary>
		public bool tutorialFlag;
        
        /// <summary>UIレイアウトを右左反交換するか否かを判定する[true:右より Fales:左より]</summary>
        [HideInInspector]
        public bool leftRightflag = true;

        /// <summary>背景のビュー</summary>
        protected BackGroundView backGroundView;

        ///<summary>ライステイルのデータ格納先（プレイヤー1）</summary>
        [HideInInspector]
        public RecordParam recordNpcParam;
        ///<summary>ライステイルのデータ格納先（プレイヤー1）</summary>
        [HideInInspector]
        public CarUIParameter carNpcFParams;

        ///<summary>プレイヤーのUI設定（プレイヤー）</summary>
        [HideInInspector]
        public UiConfiguration uiConfiguration;
        ///<summary>ライステイルのデータ格納先（プレイヤー）</summary>
        [HideInInspector]
        public RecordParam recordParam;
        ///<summary>ライステイルのデータ格納先（プレイヤー）</summary>
        [HideInInspector]
        public CarUIParameter carFParams;

        /// <summary>ボーナス獲得時に格納するリスト</summary>
        [HideInInspector]
        public List<BonusItemInfo> bonusList;

        private static Dictionary<string, int> ku;

        /// <summary>
        /// Filled by StrangeIoC's injector because of the Inject attribute, so it stays null until
        /// the view has been injected.
        /// </summary>
        [Inject]
        public IEventDispatcher dispatcher { get; set; }
        #endregion

        #region Initial

        /// <summary>
        /// Resolves every HUD reference in one pass and must run before any other method here. Many
        /// lookups depend on earlier ones (canvas before its children, cornering buttons before
        /// their rings, the tire and unknown-part counters before their particles), so keep that
        /// order when reordering lines. FindChild returns null for a missing path, and a
        /// GetComponent or FindChild called on that null throws, so a renamed object in the
        /// hierarchy stops the method partway through.
        /// </summary>
        protected void Initialize()
        {
            // These containers are recreated on every call, so values from an earlier run are
            // dropped, including the bonus list and the time-bonus table.
            uiConfiguration = new UiConfiguration();
            recordParam = new RecordParam();
            carFParams = new CarUIParameter();
            bonusList = new List<BonusItemInfo>();
            // Time-bonus table keyed by int, emptied here together with the other per-run state.
            timeBonusDicInit = new Dictionary<int, Distance>();

            // Reads the saved layout switch; Convert.ToBoolean turns 0 (also the default when no
            // key is stored) into false and any non-zero value into true, which replaces the
            // field's initial true.
            leftRightflag =  Convert.ToBoolean(PlayerPrefsUtils.GetIntFromPlayerPrefs("LRSwitch", 0));

            // With the switch off the right-handed UICanvas sibling is used.
            if (leftRightflag == false) {
                uiCanvas = transform.parent.FindChild("UICanvas");
            }
            else {
                // In a tutorial the standard UICanvas is used even when the left layout is chosen.
                if (TutorialManageView.Tutorial == true) {
                    uiCanvas = transform.parent.FindChild("UICanvas");
                }
                else {
                    // Left layout outside the tutorial: every uiCanvas path below must also exist
                    // under UICanvasLeft.
                    uiCanvas = transform.parent.FindChild("UICanvasLeft");
                }
            }

            // GameObject.Find searches the whole scene; if no CarContextRoot is active it returns
            // null and reading .transform throws.
            if(carContextRoot == null)
            {
                carContextRoot = GameObject.Find("CarContextRoot").transform;
            }

            if(optionCanvas == null)
            {
                // Option and cut-in canvases are siblings of this view under the same parent,
                // whatever the left/right choice.
                optionCanvas = transform.parent.FindChild("OptionCanvas");
            }

            if(cutinCanvas == null)
            {
                cutinCanvas = transform.parent.FindChild("CutInCanvas");
            }

            if(runStart == null)
            {
                // Depends on cutinCanvas having been resolved just above.
                runStart = cutinCanvas.FindChild("Offset/RunStart");
            }

            if (resumeCountdown == null)
            {
                resumeCountdown = cutinCanvas.FindChild("Offset/ResumeCountDown");
            }

            if (PartsList == null) {
                // Looked up under the chosen uiCanvas, so left and right layouts each supply their
                // own part lists.
                PartsList = uiCanvas.transform.FindChild("Offset/Middle/PartsList");
            }

            if (UnknownParts == null) {
                UnknownParts = uiCanvas.transform.FindChild("Offset/Middle/UnknownParts");
            }

            if(partsSkillList == null)
            {
                partsSkillList = uiCanvas.transform.FindChild("Offset/Middle/SpecialPartsList");
            }

            //キャラクター画像取得
            uiConfiguration.playerSkillCutin = cutinCanvas.FindChild("Offset/SkillCutIn/Image/Character").GetComponent<Image>();

            //キャラクター画像取得
            uiConfiguration.playerStartCutin = cutinCanvas.FindChild("Offset/StartCutIn/Image/Character").GetComponent<Image>();

            // Score, distance and speed texts are the targets other code writes into through
            // uiConfiguration.
            uiConfiguration.scoreText = uiCanvas.FindChild("Offset/Top/Offset/Score/Title/Point").GetComponent<Text>();
            uiConfiguration.mileageText = uiCanvas.FindChild("Offset/Top/Offset/Pram/Distance/Title/Point").GetComponent<Text>();
            uiConfiguration.speedText = uiCanvas.FindChild("Offset/Top/Offset/Pram/Speed/Title/Point").GetComponent<Text>();

            uiConfiguration.pauseButton = uiCanvas.FindChild("Offset/Top/Offset/PauseButton/Button").GetComponent<Button>();

            // The bonus-chance window found below is also used later: its parent supplies
            // bonusChanceAnima.
            uiConfiguration.timeText = uiCanvas.FindChild("Offset/Top/Offset/BonusChance/Window/Time").GetComponent<Text>();
            uiConfiguration.TitleImageTransform = uiCanvas.FindChild("Offset/Top/Offset/Title/Image");
            uiConfiguration.bonusChanceWindow = uiCanvas.FindChild("Offset/Top/Offset/BonusChance/Window");

            uiConfiguration.bonusChanceIsBonus = uiCanvas.FindChild("Offset/Top/Offset/BonusChance/isBonusWindow");

            // RectTransforms are taken here so markers on the checkpoint line can be moved by
            // anchored position.
            uiConfiguration.bonusChanceLine = uiCanvas.FindChild("Offset/Bottom/CheckPoint/Line").GetComponent<RectTransform>();
            uiConfiguration.bonusMainMarker = uiCanvas.FindChild("Offset/Bottom/CheckPoint/MainMarker").GetComponent<RectTransform>();

            uiConfiguration.mainMarkerOnLap = uiCanvas.FindChild("Offset/Bottom/CheckPoint/MainMarker/Lap");
            uiConfiguration.mainMarkerOnLapText = uiCanvas.FindChild("Offset/Bottom/CheckPoint/MainMarker/Lap/Text").GetComponent<Text>();
            uiConfiguration.goalEventCurrentTime = uiCanvas.FindChild("Offset/Top/Offset/Score/Time/Goal");
            uiConfiguration.goalEventCurrentTimeText = uiCanvas.FindChild("Offset/Top/Offset/Score/Time/Goal/Text").GetComponent<Text>();


            uiConfiguration.goalUnderLap = uiCanvas.FindChild("Offset/Bottom/CheckPoint/Goal/Title");
            uiConfiguration.goalUnderLapText = uiCanvas.FindChild("Offset/Bottom/CheckPoint/Goal/Title/Text").GetComponent<Text>();

            // Item slot 1; the Ultra Gear icon animator is later read from its Gear child.
            uiConfiguration.ItemTransform_1 = uiCanvas.FindChild("Offset/Bottom/Offset/Item/Offset/Item1");

            uiConfiguration.tapTransform = uiCanvas.FindChild("Offset/Middle/Tap");

            // The battery gauge backgrounds are kept both as Images here and as Transforms below;
            // BatteryChargeEffect is found under this normal gauge.
            uiConfiguration.batteryGaugeImage = uiCanvas.FindChild("Offset/Bottom/Battery/GaugeBackground").GetComponent<Image>();
            uiConfiguration.redBatteryGaugeImage = uiCanvas.FindChild("Offset/Bottom/Battery/RedGaugeBackground").GetComponent<Image>();
            uiConfiguration.yellowBatteryGaugeImage = uiCanvas.FindChild("Offset/Bottom/Battery/YellowGaugeBackground").GetComponent<Image>();
            uiConfiguration.WhiteBatteryGaugeImage = uiCanvas.FindChild("Offset/Bottom/Battery/WhiteGaugeEffect").GetComponent<Image>();
            uiConfiguration.WhiteSkillGaugeImage = uiCanvas.FindChild("Offset/Bottom/Offset/SkillButton/WhiteGaugeEffect").GetComponent<Image>();
            uiConfiguration.BlueBatteryGaugeImage = uiCanvas.FindChild("Offset/Bottom/Battery/BlueGaugeEffect").GetComponent<Image>();

            //バッテリー通常ゲージのAnimatorを格納
            //アニメーション：回復 No.34&35
            //回復により通常状態に戻るとき、No.35が実行される
            batteryNormalIcon = uiCanvas.FindChild("Offset/Bottom/Battery/Icon");
           
            //バッテリー黄色ゲージのAnimatorを格納
            batteryYellowIcon = uiCanvas.FindChild("Offset/Bottom/Battery/YellowIcon");
            //バッテリー赤色ゲージのAnimatorを格納
            batteryRedIcon = uiCanvas.FindChild("Offset/Bottom/Battery/RedIcon");

            //バッテリー通常ゲージのAnimatorを格納
            batteryNormalGauge = uiCanvas.FindChild("Offset/Bottom/Battery/GaugeBackground");
            //バッテリー黄色ゲージのAnimatorを格納
            batteryYellowGauge = uiCanvas.FindChild("Offset/Bottom/Battery/YellowGaugeBackground");
            //バッテリー赤色ゲージのAnimatorを格納
            batteryRedGauge = uiCanvas.FindChild("Offset/Bottom/Battery/RedGaugeBackground");
            //バッテリー白色ゲージのAnimatorを格納
            //アニメーション：回復 No.31&32
            batteryWhiteGauge = uiCanvas.FindChild("Offset/Bottom/Battery/WhiteGaugeEffect");
            //バッテリー青色ゲージのAnimatorを格納
            batteryBlueGauge = uiCanvas.FindChild("Offset/Bottom/Battery/BlueGaugeEffect");

            // The empty skill button is stored twice, as a Transform for toggling and as an Image
            // for its graphic.
            uiConfiguration.emptySkillTransform = uiCanvas.FindChild("Offset/Bottom/Offset/EmptySkillButton");
            uiConfiguration.emptySkillButton = uiCanvas.FindChild("Offset/Bottom/Offset/EmptySkillButton").GetComponent<Image>();

            //スキルゲージの白状態のAnimatorを格納
            //アニメーション：回復 No.40&41
            skillGaugeWhite = uiCanvas.FindChild("Offset/Bottom/Offset/SkillButton/WhiteGaugeEffect");
            // Skill button holder; its InvalidButtonIcon child is read further down into two
            // fields.
            uiConfiguration.skillButton = uiCanvas.FindChild("Offset/Bottom/Offset/SkillButton");

            uiConfiguration.lapTime = uiCanvas.FindChild("Offset/Middle/LapTime");
            uiConfiguration.lapTimeText = uiCanvas.FindChild("Offset/Middle/LapTime/Text").GetComponent<Text>();

            uiConfiguration.bonusTime = uiCanvas.FindChild("Offset/Middle/BonusTime");
            uiConfiguration.bonusTimeText = uiCanvas.FindChild("Offset/Middle/BonusTime/inBonus/Text").GetComponent<Text>();

            uiConfiguration.lapCounter = uiCanvas.FindChild("Offset/Middle/LapCounter");
            uiConfiguration.lapCountereText = uiCanvas.FindChild("Offset/Middle/LapCounter/Image/Text").GetComponent<Text>();

            // Four stacked fill images whose fillAmount NotifyTapGage sets, from the full red
            // layer down to the shortest blue layer.
            uiConfiguration.tapGaugeImageR = uiCanvas.FindChild("Offset/Middle/Tap/GaugeBorder/GaugeR").GetComponent<Image>();
            uiConfiguration.tapGaugeImageY = uiCanvas.FindChild("Offset/Middle/Tap/GaugeBorder/GaugeY").GetComponent<Image>();
            uiConfiguration.tapGaugeImageN = uiCanvas.FindChild("Offset/Middle/Tap/GaugeBorder/GaugeN").GetComponent<Image>();
            uiConfiguration.tapGaugeImageB = uiCanvas.FindChild("Offset/Middle/Tap/GaugeBorder/GaugeB").GetComponent<Image>();

            // The meter's width sets the cursor range: cursor x is derived from
            // tapMaiter.sizeDelta.x in both tap-gauge methods.
            uiConfiguration.tapMaiter = uiCanvas.FindChild("Offset/Middle/Tap/GaugeBorder/TapMaiter").GetComponent<RectTransform>();
            uiConfiguration.tapCursor = uiCanvas.FindChild("Offset/Middle/Tap/GaugeBorder/TapMaiter/TapCursor").GetComponent<RectTransform>();

            // The grid group is kept so hideBoostIcon can widen its spacing when the Boost icon is
            // hidden.
            uiConfiguration.tapGaugeIconGroup = uiCanvas.FindChild("Offset/Middle/Tap/GaugeBorder/Icons").GetComponent<GridLayoutGroup>();
            uiConfiguration.tapGaugeIconBoost = uiCanvas.FindChild("Offset/Middle/Tap/GaugeBorder/Icons/Boost");

            uiConfiguration.tapGauge = uiCanvas.FindChild("Offset/Middle/Tap").GetComponent<RectTransform>();
            // The tap gauge starts hidden; OnActionButtonChange is what shows it.
            ComponentUtils.SetActiveTransform(uiConfiguration.tapGauge, false);

            uiConfiguration.TriangleLeft = uiCanvas.FindChild("Offset/Middle/Tap/TriangleLeft").GetComponent<RectTransform>();
            uiConfiguration.TriangleRight = uiCanvas.FindChild("Offset/Middle/Tap/TriangleRight").GetComponent<RectTransform>(); 

            uiConfiguration.userTapNum = uiCanvas.FindChild("Offset/Middle/Tap/UserTapNum").GetComponent<Text>();

            // PartsList must be non-null here; each counter is the Num text under an Info/Image
            // child.
            uiConfiguration.partsMotorNum = PartsList.FindChild("MotorInfo/Image/Num").GetComponent<Text>();
            uiConfiguration.partsBumperNum = PartsList.FindChild("BumperInfo/Image/Num").GetComponent<Text>();
            uiConfiguration.partsRollerNum = PartsList.FindChild("RollerInfo/Image/Num").GetComponent<Text>();
            uiConfiguration.partsBearingNum = PartsList.FindChild("BearingInfo/Image/Num").GetComponent<Text>();
            uiConfiguration.partsTireNum = PartsList.FindChild("TireInfo/Image/Num").GetComponent<Text>();
            uiConfiguration.partsWheelNum = PartsList.FindChild("WheelInfo/Image/Num").GetComponent<Text>();
            // The unknown-part counter comes from UnknownParts, not PartsList.
            uiConfiguration.UnknownPartsNum = UnknownParts.FindChild("Unknown/Image/Num").GetComponent<Text>();

            //ゲームオーバー画像
            uiConfiguration.BatteryEmptyGameOver = uiCanvas.FindChild("Offset/Middle/GameOverImage/BatteryOut");
            uiConfiguration.OutSideGameOver = uiCanvas.FindChild("Offset/Middle/GameOverImage/CourseOut");
            uiConfiguration.GoalGameOver = uiCanvas.FindChild("Offset/Middle/GameOverImage/GoalIn");

            uiConfiguration.warnBackgroundTransform = uiCanvas.FindChild("Offset/WarnBackground");
            uiConfiguration.DashEffectTransform = uiCanvas.FindChild("Offset/DashEffect");

            uiConfiguration.CurveEffectUpTransform = uiCanvas.FindChild("Offset/EffectCamera/CurveEffectUp");
            uiConfiguration.CurveEffectDownTransform = uiCanvas.FindChild("Offset/EffectCamera/CurveEffectDown");

            // Sound toggles live on the option canvas, not on uiCanvas, so they are the same for
            // both layouts.
            uiConfiguration.bgmCheckBox = optionCanvas.FindChild("Offset/PopupBackground/Offset/BackgroundBottom/SoundButton/BGM/Toggle").GetComponent<Toggle>();
            uiConfiguration.seCheckBox = optionCanvas.FindChild("Offset/PopupBackground/Offset/BackgroundBottom/SoundButton/SE/Toggle").GetComponent<Toggle>();
            uiConfiguration.voiceCheckBox = optionCanvas.FindChild("Offset/PopupBackground/Offset/BackgroundBottom/SoundButton/Voice/Toggle").GetComponent<Toggle>();

            // Only in EventNPC play mode are the rival's parameters created and the VS cut-in and
            // NPC marker references looked up; in other modes these fields stay at whatever they
            // held before.
            if (PlayManageSingleton.Instance().playModelType == PlayModelType.EventNPC) {
                
                carNpcFParams = new CarUIParameter();
                recordNpcParam = new RecordParam();
                
                //VSのイベントカットイン
                uiConfiguration.playerVSCutin = cutinCanvas.FindChild("Offset/VSCutIn");
                // All VS cut-in parts are read relative to playerVSCutin, mirrored between
                // MyPlayer and NPCPlayer.
                uiConfiguration.playerCharacterImage = uiConfiguration.playerVSCutin.FindChild("MyPlayer/BackGround/Character").GetComponent<Image>();
                uiConfiguration.npcCharacterImage = uiConfiguration.playerVSCutin.FindChild("NPCPlayer/BackGround/Character").GetComponent<Image>();
                uiConfiguration.playerNameText = uiConfiguration.playerVSCutin.FindChild("MyPlayer/BackGround/Frame/Name").GetComponent<Text>();
                uiConfiguration.npcNameText = uiConfiguration.playerVSCutin.FindChild("NPCPlayer/BackGround/Frame/Name").GetComponent<Text>();
                uiConfiguration.playerMachineLogo = uiConfiguration.playerVSCutin.FindChild("MyPlayer/BackGround/Logo").GetComponent<Image>();
                uiConfiguration.npcMachineLogo = uiConfiguration.playerVSCutin.FindChild("NPCPlayer/BackGround/Logo").GetComponent<Image>();

                // NPC marker and its five state children (State1 to State5) on the same checkpoint
                // line as the player's marker.
                uiConfiguration.bonusNPCMarker = uiCanvas.FindChild("Offset/Bottom/CheckPoint/NPCMarker").GetComponent<RectTransform>();
                uiConfiguration.npcMarkerOnLap = uiCanvas.FindChild("Offset/Bottom/CheckPoint/NPCMarker/Lap");
                uiConfiguration.npcMarkerOnLapText = uiCanvas.FindChild("Offset/Bottom/CheckPoint/NPCMarker/Lap/Text").GetComponent<Text>();
                uiConfiguration.npcStateBoost = uiCanvas.FindChild("Offset/Bottom/CheckPoint/NPCMarker/State1");
                uiConfiguration.npcStateSkill = uiCanvas.FindChild("Offset/Bottom/CheckPoint/NPCMarker/State2");
                uiConfiguration.npcStateOut = uiCanvas.FindChild("Offset/Bottom/CheckPoint/NPCMarker/State3");
                uiConfiguration.npcNoBatteray = uiCanvas.FindChild("Offset/Bottom/CheckPoint/NPCMarker/State4");
                uiConfiguration.npcInCornering = uiCanvas.FindChild("Offset/Bottom/CheckPoint/NPCMarker/State5");
                uiConfiguration.npcResultImage = uiCanvas.FindChild("Offset/Middle/NpcResultImage");
            }

            

            // Each of these lookups runs only while the configuration field is null, so a
            // reference already present is kept.
            if(uiConfiguration.accelerateButton == null)
            {
                uiConfiguration.accelerateButton = uiCanvas.FindChild("Offset/Bottom/Offset/ActionButton/ActionButton");
            }

            if(uiConfiguration.tapButton ==null)
            {
                uiConfiguration.tapButton = uiCanvas.FindChild("Offset/Bottom/Offset/ActionButton/TapButtonBarrage");
            }

            if (uiConfiguration.accelerateButtonScenes == null) {
                uiConfiguration.accelerateButtonScenes = uiCanvas.FindChild("Offset/TurnButtons/AccelerateBotton");
            }

            if (uiConfiguration.tapButtonScenes == null) {
                uiConfiguration.tapButtonScenes = uiCanvas.FindChild("Offset/TurnButtons/TapBotton");
            }

            if (uiConfiguration.runBoostImage == null) {
                uiConfiguration.runBoostImage = uiCanvas.FindChild("Offset/Middle/RunBoostImage");
            }
            
            if (uiConfiguration.runFailureRand == null) {
                uiConfiguration.runFailureRand = uiCanvas.FindChild("Offset/Middle/FailureRandImage");
            }

            if (uiConfiguration.runGoodRand == null) {
                uiConfiguration.runGoodRand = uiCanvas.FindChild("Offset/Middle/GoodRandImage");
            }

            if (uiConfiguration.runAversionRand == null) {
                uiConfiguration.runAversionRand = uiCanvas.FindChild("Offset/Middle/GameOverAversion");
            }

            if (uiConfiguration.ultraGear == null) {
                uiConfiguration.ultraGear = uiCanvas.FindChild("Offset/Middle/UltraGearImage");
            }

            if (uiConfiguration.corneringSignalImage == null) {
                uiConfiguration.corneringSignalImage = uiCanvas.FindChild("Offset/Middle/CorneringSignal");
            }

            // Cornering buttons come from the car context's own canvas, not from uiCanvas, so they
            // do not follow the left/right layout.
            if (leftCorneringButton == null) {
                leftCorneringButton = carContextRoot.FindChild("Cornering/UICanvas/Offset/LeftCorneringButton");
            }

            if (rightCorneringButton == null) {
                rightCorneringButton = carContextRoot.FindChild("Cornering/UICanvas/Offset/RightCorneringButton");
            }

            // Guarded like the other lookups, so a value set on the component before Initialize is
            // kept.
            if(invalidButtonIcon1 == null)
            {
                invalidButtonIcon1 = uiCanvas.FindChild("Offset/Bottom/Offset/SkillButton/InvalidButtonIcon");
            }

            if(invalidButtonIcon ==null)
            {
                invalidButtonIcon = uiCanvas.FindChild("Offset/Bottom/Offset/EmptySkillButton/InvalidButtonIcon");
            }

            if (invalidButtonActiveIcon == null)
            {
                invalidButtonActiveIcon = uiCanvas.FindChild("Offset/Bottom/Offset/SkillButton/InvalidButtonIcon");
            }

            // The timing rings and result animators are children of the cornering buttons, so
            // those two buttons must have been found first.
            if (inTimingRingRight == null) {
                inTimingRingRight = rightCorneringButton.FindChild("InTimingRing");
            }

            if (outTimingRingRight == null) {
                outTimingRingRight = rightCorneringButton.FindChild("OutTimingRing");
            }

            if (inTimingRingLeft == null) {
                inTimingRingLeft = leftCorneringButton.FindChild("InTimingRing");
            }

            if (outTimingRingLeft == null) {
                outTimingRingLeft = leftCorneringButton.FindChild("OutTimingRing");
            }

            if (TapResultRight == null) {
                TapResultRight = rightCorneringButton.FindChild("TapResult").GetComponent<Animator>();
            }

            if (TapResultLeft == null) {
                TapResultLeft = leftCorneringButton.FindChild("TapResult").GetComponent<Animator>();
            }

            if(uiConfiguration.corneringSignalAnimation == null) {
                // Needs corneringSignalImage from the lookup above.
                uiConfiguration.corneringSignalAnimation = uiConfiguration.corneringSignalImage.GetComponent<Animator>();
            }

            if (uiConfiguration.corneringAttention == null) {
                uiConfiguration.corneringAttention = carContextRoot.FindChild("Cornering/UICanvas/Offset/attention").GetComponent<Animator>();
            }

            // From here on the lookups have no null guard and are always refreshed; each reads a
            // Transform resolved earlier in this method.
            lineEffectAnima = cutinCanvas.FindChild("Offset/TapSet/LineEffect").GetComponent<Animator>();
            // tapButton and accelerateButton animators drive the button swap in
            // OnActionButtonChange and setAccelerateButton.
            tapButtonAnima = uiConfiguration.tapButton.GetComponent<Animator>();
            tapCountAnima = uiConfiguration.tapGauge.GetComponent<Animator>();
            acceAnima = uiConfiguration.accelerateButton.GetComponent<Animator>();

            warnAnimator = uiConfiguration.warnBackgroundTransform.GetComponent<Animator>();
            // The animator sits on the parent of the bonus-chance window, not on the window
            // itself.
            bonusChanceAnima = uiConfiguration.bonusChanceWindow.parent.GetComponent<Animator>();
            bonusChanceIsAnima = uiConfiguration.bonusChanceIsBonus.GetComponent<Animator>();

            //ブーストインジケーター
            runBoostImage = uiConfiguration.runBoostImage.FindChild("Image").GetComponent<Animator>();

            //アルトラギア
            ultraGearImage = uiConfiguration.ultraGear.FindChild("Image").GetComponent<Animator>();
            //UltraGearIconAnimation
            ultraGearIconAnimation = uiConfiguration.ItemTransform_1.FindChild("Gear").GetComponent<Animator>();

            //Dashダウンエフェクト
            dashEffectAnimator = uiConfiguration.DashEffectTransform.GetComponent<Animator>();

            //BonusItemParticleSystem
            bonusItemParticle = uiConfiguration.partsTireNum.transform.FindChild("GetBonusItem").GetComponent<ParticleSystem>();
            // Particle under the unknown-part counter, found through the Text's transform.
            unBonusItemParticle = uiConfiguration.UnknownPartsNum.transform.FindChild("GetBonusItem").GetComponent<ParticleSystem>();
            
            //BatteryChargeRecoveryParticleSystem
            BatteryChargeEffect = uiConfiguration.batteryGaugeImage.transform.FindChild("BatteryChargeEffect").GetComponent<ParticleSystem>();

            // Background view is found under another scene root, MapContextRoot, with a scene-wide
            // Find.
            backGroundView = GameObject.Find("MapContextRoot").transform.FindChild("BackgroundCamera/Canvas/Offset").GetComponent<BackGroundView>();

            //パーツの取得
            List<string> numList = PlayManageSingleton.Instance().playManageModel.carInfoObject.partSkillList;

            // With an empty skill list nothing is created and the special parts list is left in
            // its current active state.
            if(numList.Count != 0){

                string skillName = string.Empty;
                Transform part = null;

                // One icon is made for each entry in the car's skill list, in list order, so
                // duplicates give duplicate icons.
                for (int i = 0; i < numList.Count; i++) {
                    // Only the first character picks the prefab, so "3..." maps to partSkill[2];
                    // the rest of the string is ignored here.
                    skillName = numList[i].Substring(0, 1);
                    switch (skillName) {
                        case "1":
                            // Each case needs partSkill to hold at least that many prefabs; case
                            // "4" reads index 3.
                            part = (Transform)Instantiate(partSkill[0].transform, new Vector3(0, 0, 0), Quaternion.identity);
                            break;
                        case "2":
                            part = (Transform)Instantiate(partSkill[1].transform, new Vector3(0, 0, 0), Quaternion.identity);
                            break;
                        case "3":
                            part = (Transform)Instantiate(partSkill[2].transform, new Vector3(0, 0, 0), Quaternion.identity);
                            break;
                        case "4":
                            part = (Transform)Instantiate(partSkill[3].transform, new Vector3(0, 0, 0), Quaternion.identity);
                            break;
                    }
                    // With worldPositionStays false, the origin position and identity rotation
                    // given to Instantiate become the local values under the list, so the icon
                    // sits at its parent's origin and layout can place it.
                    part.SetParent(partsSkillList, false);
                }
                // The list is shown only after at least one entry has been processed.
                ComponentUtils.SetActiveTransform(partsSkillList, true);
            }
        }

        #endregion

        #region For Timer 獲得ボーナス

        /// <summary>獲得ボーナスを保管しゲームオーバーで保存　キー項目</summary>
        protected Dictionary<int, Distance> timeBonusDicInit;

        /// <summary>獲得ボーナスを保管しゲームオーバーで保存　値項目</summary>
        protected GameObject carContext;

        /// <summary>獲得ボーナスの数を呼び出すための添え字</summary>
        [HideInInspector]
        public int index = -1;

        [HideInInspector]
        public int accessConditions = -1;

        #endregion
        #region tap

        public float stackSpeed;

        /// <summary>コーナリング到達時にテキストが既に出ているか否か</summary>
        public bool nowCorneringMessageFlag;

        /// <summary>
        /// タップゲージを初期化
        /// </summary>
        public void resetTapGauege()
        {
            // Does nothing until the player car view is assigned.
            if(carMainView != null)
            {
                // Limits are rebuilt first so the gauge images are full again before the buttons
                // are switched.
                setTapGagueInit();
                this.OnActionButtonChange(carMainView.stableInfo.isTap);
                // Forces the red colour state, the same value the top branch of setTapGagueChange
                // uses, through the animator on the car's own UI view.
                carMainView.uiContextView.tapCountAnima.SetInteger("TapCountColor", 3);
            }
        }

        /// <summary>
        /// 赤ゲージスタート時に初期化
        /// </summary>
        public void setTapGagueInit()
        {
            if (carMainView != null) {
                // The gauge capacity is the sum of the four colour counts, and the gauge starts
                // full, in the Red state.
                carMainView.stableInfo.tapGaugeMaxVaule = carMainView.stableInfo.blueTapCount + carMainView.stableInfo.niceTapCount + carMainView.stableInfo.yellowTapCount + carMainView.stableInfo.redTapCount;
                carMainView.stableInfo.tapGaugeCurrentVaule = carMainView.stableInfo.tapGaugeMaxVaule;
                carMainView.stableInfo.landingFlag = LandingFlag.Red;
                
                //Tapゲージの位置計算
                carMainView.stableInfo.blueTapLimit = carMainView.stableInfo.blueTapCount / (float)carMainView.stableInfo.tapGaugeMaxVaule;
                // Limits are cumulative fractions from the bottom. Example: blue 2, nice 3, yellow
                // 5, red 10 give max 20, blueTapLimit 2/20 = 0.1, niceTapLimit 5/20 = 0.25 and
                // yellowTapLimit 10/20 = 0.5.
                carMainView.stableInfo.niceTapLimit = (carMainView.stableInfo.blueTapCount + carMainView.stableInfo.niceTapCount) / (float)carMainView.stableInfo.tapGaugeMaxVaule;
                carMainView.stableInfo.yellowTapLimit = (carMainView.stableInfo.blueTapCount + carMainView.stableInfo.niceTapCount + carMainView.stableInfo.yellowTapCount) / (float)carMainView.stableInfo.tapGaugeMaxVaule;
                carMainView.stableInfo.redTapLimit = (carMainView.stableInfo.tapGaugeMaxVaule - carMainView.stableInfo.yellowTapLimit) / carMainView.stableInfo.tapGaugeMaxVaule;

				// Red is drawn full and each lower colour up to its limit, so the stacked images
				// show the bands; with the example the fills are 1, 0.5, 0.25 and 0.1.
				NotifyTapGage(1f, carMainView.stableInfo.yellowTapLimit, carMainView.stableInfo.niceTapLimit, carMainView.stableInfo.blueTapLimit);

                // A full gauge is in the red band, where setTapGagueChange would show the warning,
                // but here it is hidden until the next change call.
                if (uiConfiguration.warnBackgroundTransform.gameObject.activeSelf) {
                    ComponentUtils.SetActiveTransform(uiConfiguration.warnBackgroundTransform, false);
                }

                float TapMarkerTotalLength = uiConfiguration.tapMaiter.sizeDelta.x;
                // Puts the cursor near the right end of the meter: meter width minus 30 units,
                // keeping the current y.
                uiConfiguration.tapCursor.anchoredPosition = new Vector2(TapMarkerTotalLength - 30f, uiConfiguration.tapCursor.anchoredPosition.y);
            }
        }

        /// <summary>
        /// ブーストパーツのアイコンを非表示にする（ゴールイベント時のみ）
        /// </summary>
        public void hideBoostIcon()
        {
            // Hides the Boost icon in the tap gauge's icon row.
            ComponentUtils.SetActiveTransform(uiConfiguration.tapGaugeIconBoost, false);

            // ブーストパーツを非表示にした分のスペースを埋める
            Vector2 TapGaugeIconGroupSpacing = uiConfiguration.tapGaugeIconGroup.spacing;
            // Adds 70 to the horizontal spacing on every call, so calling it twice widens the row
            // by 140.
            TapGaugeIconGroupSpacing.x += 70.0f;
            uiConfiguration.tapGaugeIconGroup.spacing = TapGaugeIconGroupSpacing;
        }
        #endregion
        #region Input Type Button
        /// <summary>
        /// ActionButtonがロールされた時に出力した時の動作
        /// </summary>
        /// <param name="isTap"></param>
        public void OnActionButtonChange(bool isTap)
        {
            // The tap gauge is shown for both input types; only the tap button, its scene button
            // and the tap count text follow isTap.
            ComponentUtils.SetActiveTransform(uiConfiguration.tapGauge, true);
            ComponentUtils.SetActiveTransform(uiConfiguration.tapButton, isTap);
            ComponentUtils.SetActiveTransform(uiConfiguration.tapButtonScenes, isTap);
            ComponentUtils.SetActiveTransform(uiConfiguration.userTapNum.transform, isTap);

            // The accelerate button swap runs as a coroutine so it can be delayed when switching
            // to tap input.
            StartCoroutine(setAccelerateButton(isTap));

            //進化ツナギのエフェクト終了
            carMainView.carEffects.boostTireEffect.GetComponent<ParticleSystem>().Stop();

            // Linework plays only when tap input turns on; turning it off leaves the line effect
            // as it is.
            if(isTap) {//タップボタンが有効になった時だけ呼ぶ
                lineEffectAnima.Play("Linework");
            }
        }

        /// <summary>
        /// アクセルボタンの表示を切り替える
        /// </summary>
        /// <param name="isTap"></param>
        /// <returns></returns>
        private IEnumerator setAccelerateButton(bool isTap)
        {
            // The accelerate animator's ButtonFlag is reset before the button is shown or hidden.
            acceAnima.SetInteger("ButtonFlag", 0);

            if(isTap)
            {
                // WaitForSeconds uses scaled time, so while Time.timeScale is 0 the hide waits
                // until time runs again; switching back to accelerate is applied in the same
                // frame.
                yield return new WaitForSeconds(0.12f);
            }
            
            // The accelerate button and its scene button always show the opposite of isTap.
            ComponentUtils.SetActiveTransform(uiConfiguration.accelerateButton, !isTap);
            ComponentUtils.SetActiveTransform(uiConfiguration.accelerateButtonScenes, !isTap);
        }

		/// <summary>
		/// Applies four gauge lengths in 0..1 to the red, yellow, nice and blue fill images.
		/// </summary>
		internal void NotifyTapGage(float tapGaugeR, float tapGaugeY, float tapGaugeN, float tapGaugeB)
		{
            //入力ゲージの長さ計算
			tapGaugeR = Mathf.Lerp(0, 1, tapGaugeR);
			// Mathf.Lerp(0, 1, t) clamps t to 0..1, so out-of-range inputs fill fully or not at
			// all.
			tapGaugeY = Mathf.Lerp(0, 1, tapGaugeY);
			tapGaugeN = Mathf.Lerp(0, 1, tapGaugeN);
			tapGaugeB = Mathf.Lerp(0, 1, tapGaugeB);

            //ゲージ画像に長さを反映
			uiConfiguration.tapGaugeImageR.fillAmount = tapGaugeR;
			// fillAmount is the visible fraction of each image, set directly with no animation.
			uiConfiguration.tapGaugeImageY.fillAmount = tapGaugeY;
			uiConfiguration.tapGaugeImageN.fillAmount = tapGaugeN;
			uiConfiguration.tapGaugeImageB.fillAmount = tapGaugeB;
		}

        /// <summary>
        /// 入力ゲージの変化を反映する
        /// </summary>
        public void setTapGagueChange()
        {
            float tapGaugeCurrent = 0;
            // The current value as a fraction of capacity, e.g. 4 of 20 gives 0.2.
            tapGaugeCurrent = carMainView.stableInfo.tapGaugeCurrentVaule / (float)(carMainView.stableInfo.tapGaugeMaxVaule);
            // Clamped to 0..1, so a value above capacity falls into the red branch and a negative
            // one into the blue branch.
            tapGaugeCurrent = Mathf.Lerp(0, 1, tapGaugeCurrent);

            // Branches are tested from the bottom band up, each including its upper limit; with
            // limits 0.1/0.25/0.5, a fraction of 0.1 counts as Blue and 0.26 as Yellow.
            if (0f <= tapGaugeCurrent && tapGaugeCurrent <= carMainView.stableInfo.blueTapLimit)
            {
                if (uiConfiguration.warnBackgroundTransform.gameObject.activeSelf) {
                    ComponentUtils.SetActiveTransform(uiConfiguration.warnBackgroundTransform, false);
                }

                // The animator's TapCountColor integer runs 0 blue, 1 nice, 2 yellow, 3 red, one
                // value per band.
                carMainView.uiContextView.tapCountAnima.SetInteger("TapCountColor", 0);

                // Blue and Nice clear the car's turn flag; only Yellow sets it.
                if (carMainView.isTurnCarFlag) {
                    carMainView.isTurnCarFlag = false;
                }

                // The landing flag is the band result that other code reads from stableInfo.
                carMainView.stableInfo.landingFlag = LandingFlag.Blue;
            }
            else if (carMainView.stableInfo.blueTapLimit < tapGaugeCurrent && tapGaugeCurrent <= carMainView.stableInfo.niceTapLimit && carMainView.stableInfo.niceTapCount != 0)
            {
                // Nice is chosen only when niceTapCount is non-zero. Example: 4 of 20 gives 0.2,
                // inside (0.1, 0.25], so Nice.
                if (uiConfiguration.warnBackgroundTransform.gameObject.activeSelf) {
                    ComponentUtils.SetActiveTransform(uiConfiguration.warnBackgroundTransform, false);
                }

                // Nice colour state; the warning background is hidden as in the blue band.
                carMainView.uiContextView.tapCountAnima.SetInteger("TapCountColor", 1);

                if (carMainView.isTurnCarFlag) {
                    carMainView.isTurnCarFlag = false;
                }

                carMainView.stableInfo.landingFlag = LandingFlag.Nice;
            }
            else if(carMainView.stableInfo.niceTapLimit < tapGaugeCurrent && tapGaugeCurrent <= carMainView.stableInfo.yellowTapLimit)
            {
                // The warning is turned on only while the tap gauge itself is visible, so a hidden
                // gauge never brings up the warning.
                if (!uiConfiguration.warnBackgroundTransform.gameObject.activeSelf && uiConfiguration.tapGauge.gameObject.activeSelf) {
                    ComponentUtils.SetActiveTransform(uiConfiguration.warnBackgroundTransform, true);
                }

                // The car trick animation plays only if the warning is actually showing after the
                // check above.
                if (uiConfiguration.warnBackgroundTransform.gameObject.activeSelf)
                {
                    // Yellow band plays the softer trick state; the red band plays TrickMid.
                    carMainView.carSkillAnimator.Play(CarAnimationState.TrickSoft.ToString());
                }

                carMainView.uiContextView.tapCountAnima.SetInteger("TapCountColor", 2);
                // Warning background animation runs at the Slow speed in yellow and Quick in red.
                warnAnimator.Play("Slow");

                // The turn flag is set on entering yellow and left unchanged by red.
                if (!carMainView.isTurnCarFlag) {
                    carMainView.isTurnCarFlag = true;
                }

                // Yellow band result.
                carMainView.stableInfo.landingFlag = LandingFlag.Yellow;
            }
            else if(carMainView.stableInfo.yellowTapLimit < tapGaugeCurrent && tapGaugeCurrent <= 1f)
            {
                // Red band: above yellowTapLimit up to a full gauge, e.g. 12 of 20 gives 0.6 with
                // yellowTapLimit 0.5.
                if (!uiConfiguration.warnBackgroundTransform.gameObject.activeSelf && uiConfiguration.tapGauge.gameObject.activeSelf) {
                    ComponentUtils.SetActiveTransform(uiConfiguration.warnBackgroundTransform, true);
                }

                if (uiConfiguration.warnBackgroundTransform.gameObject.activeSelf)
                {
                    // Red band plays TrickMid when the warning is visible.
                    carMainView.carSkillAnimator.Play(CarAnimationState.TrickMid.ToString());
                }

                carMainView.uiContextView.tapCountAnima.SetInteger("TapCountColor", 3);
                // Faster warning animation for the red band.
                warnAnimator.Play("Quick");

                // Red band result, the same state setTapGagueInit sets for a full gauge.
                carMainView.stableInfo.landingFlag = LandingFlag.Red;
            }

            float tapMaiterLength = uiConfiguration.tapMaiter.sizeDelta.x;
            // Cursor x is meter width times the clamped fraction, shifted by 27 units, e.g. width
            // 500 and 0.2 give 73.
            uiConfiguration.tapCursor.anchoredPosition = new Vector2((tapMaiterLength * tapGaugeCurrent) - 27.0f, uiConfiguration.tapCursor.anchoredPosition.y);
        }

        #endregion
        #region Accelerate Button
        /// <summary>
        /// AetButton処理
        /// </summary>
        /// <param name="isboost"></param>
        public void OnAccelerateButtonControl(bool isboost)
        {
            // The accelerate button animator is switched off while boosting and back on otherwise.
            acceAnima.enabled = isboost ? false : true;
        }
        #endregion
        #region Boost Button
        /// <summary>
        /// 有効になったのを表示させる
        /// </summary>
        /// <param name="boosting"></param>
        public void OnSpeedBoostAnimation(bool boosting)
        {
            // Shows or hides the run-boost image holder; its Image child carries the runBoostImage
            // animator.
            ComponentUtils.SetActiveTransform(uiConfiguration.runBoostImage, boosting);
        }

        #endregion        
    }
}
