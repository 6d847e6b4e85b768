/*
 * Groups references to scene UI elements as public fields for other code to assign and read, and
 * has no methods or state of its own. Every field is a reference type and stays null until
 * something assigns it. The fields cover cut-ins, name and logo displays, score and speed
 * readouts, part counts, battery, skill and tap gauges, sound toggles, and effect and game-over
 * transforms. The change_system region adds lap, bonus-chance, NPC state and button-scene
 * references.
 */
using UnityEngine;
using UnityEngine.UI;
namespace BrateRel.vt.root{
public class UiConfiguration
{
    public Image playerSkillCutin;

    public Image playerStartCutin;

    /// <summary>
    /// Unlike the neighboring cut-ins, this one is held as a Transform rather than an Image.
    /// </summary>
    public Transform playerVSCutin;

    public Image playerCharacterImage;

    public Image npcCharacterImage;

    public Text playerNameText;

    public Text npcNameText;

    public Image playerMachineLogo;
    
    public Image npcMachineLogo;

    public Button pauseButton;

    public Text scoreText;

    public Text mileageText;

    public Text speedText;

    public Transform TitleImageTransform;

    public Transform ItemTransform_1;
    
    public Transform tapTransform;

    public Transform skillButton;

    //新アイテム制
    public Text partsMotorNum;
    public Text partsBumperNum;
    public Text partsRollerNum;
    public Text partsBearingNum;
    public Text partsTireNum;
    public Text partsWheelNum;
    public Text UnknownPartsNum;

    //バッテリーゲージ
    public Image batteryGaugeImage;
    //レッド
    public Image redBatteryGaugeImage;
    //イエロー
    public Image yellowBatteryGaugeImage;
    //ホワイト
    public Image WhiteBatteryGaugeImage;

    /// <summary>
    /// Named as a skill gauge, although it sits among the battery gauge colors.
    /// </summary>
    public Image WhiteSkillGaugeImage;
    //ブルー
    public Image BlueBatteryGaugeImage;

    // タップゲージ
    public Image tapGaugeImageR;
    public Image tapGaugeImageY;
    public Image tapGaugeImageN;
    public Image tapGaugeImageB;

    // タップMaiterゲージ
    public RectTransform tapMaiter;

    /// <summary>
    /// RectTransform, so its anchored position and size can be set directly.
    /// </summary>
    public RectTransform tapCursor;

    /// <summary>
    /// A GridLayoutGroup arranges its child icons automatically, while the boost icon below is held
    /// as a separate Transform.
    /// </summary>
    public GridLayoutGroup tapGaugeIconGroup;

    public Transform tapGaugeIconBoost;

    // ユーザーのSTATUSのNUM
    public Text userTapNum;

    // スキルボタンすっきり
    public Image emptySkillButton;

    // エンプティーのスケールギミミキック
    public Transform emptySkillTransform;

    public Transform skillApplyTransform;

    public RectTransform tapGauge;

    public RectTransform TriangleLeft;

    public RectTransform TriangleRight;

    public Animator leftTurn;

    public Animator rightTurn;

    /// <summary>
    /// Each toggle carries its own on/off state, so the three sound channels are independent.
    /// </summary>
    public Toggle bgmCheckBox;

    public Toggle seCheckBox;

    public Toggle voiceCheckBox;


    public Transform warnBackgroundTransform;


    public Transform DashEffectTransform;

    public Transform CurveEffectUpTransform;

    public Transform CurveEffectDownTransform;

    /// <summary>
    /// There are three game-over transforms, one for each ending named here.
    /// </summary>
    public Transform BatteryEmptyGameOver;

    public Transform OutSideGameOver;

    public Transform GoalGameOver;

    #region change_system

    public Transform lapTime;

    public Text lapTimeText;

    public Transform bonusTime;

    public Text bonusTimeText;

    public Transform lapCounter;

    public Text lapCountereText;

    public Transform bonusChanceWindow;
    public Transform bonusChanceIsBonus;

    public Transform goalEventCurrentTime;

    public Text goalEventCurrentTimeText;

    /// <summary>
    /// This line and the two markers below are RectTransforms, so code can place them by anchored
    /// position.
    /// </summary>
    public RectTransform bonusChanceLine;

    public RectTransform bonusMainMarker;

    public RectTransform bonusNPCMarker;

    public Transform mainMarkerOnLap;

    public Text mainMarkerOnLapText;

    public Transform npcMarkerOnLap;

    public Text npcMarkerOnLapText;

    /// <summary>
    /// The NPC state indicators are separate Transforms, so each can be shown or hidden on its own.
    /// </summary>
    public Transform npcStateBoost;

    public Transform npcStateSkill;

    public Transform npcStateOut;

    public Transform npcNoBatteray;

    public Transform npcInCornering;

    public  Transform npcResultImage;

    public Transform goalUnderLap;

    public Text goalUnderLapText;

    public Text timeText;


    /// <summary>
    /// Paired fields: a scene container and a button, both for accelerate and for tap.
    /// </summary>
    public Transform accelerateButtonScenes;

    public Transform tapButtonScenes;

    public Transform accelerateButton;

    public Transform tapButton;

    public Transform runBoostImage;

    public Transform runFailureRand;

    public Transform runGoodRand;

    public Transform runAversionRand;

    public Transform ultraGear;

    public Transform corneringSignalImage;

    public Animator corneringSignalAnimation;

    public Animator corneringAttention;

    #endregion

}

}
