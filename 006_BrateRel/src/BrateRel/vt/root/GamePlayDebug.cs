/*
 * Holds debug settings that can be edited in the inspector. The serializable classes group car,
 * skill, NPC and scoring values so Unity can show and store them. DebugRoot is the scene object
 * that carries those fields; it creates a DebugContext in Awake and survives scene loads.
 * GamePlayDebug exposes static fields with matching names that other scripts read without a scene
 * reference, for example TitleView reading playMode. The two sets keep their own defaults:
 * DebugRoot starts in testing mode with version "1.1.0", while GamePlayDebug.playMode starts at
 * confirm (0) with an empty version.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Score coefficients. The rank coefficient is the only float among them.
    /// </summary>
    [Serializable]
    public class DebugCoefficient
    {
        public int bestScore;
        public int medalCoefficient;
        public int skillCoefficient;
        public float rankCoefficient;
    }
        
    [Serializable]
    public class DebugCarParameterInfo
    {
		//　車重
		public float carMass;
		//　重力加速度
		public float gravityScale;
		//　X軸方向の抵抗力
		public float carLinearDrag;
		//　Y軸方向の抵抗力
		public float carAngularDrag;
        //通常時のアクセル
        public float defaultAcceleration;
        public float defaultAccelerate;
        public float defaultMaxAcceleration;
        public float defaultMaxAccelerate;
        public float defaultCornerSpeed;
        //　最大ソーラーバッテリー量
        public float batteryMaxValue;
        //　最大ソーラーバッテリーの回復量
        public float batteryRegeneration;
    }
		
    [Serializable]
    public class DebugCarSkillInfo
    {
        // マシンスキルの種類
        public MachineSkillType machineSkillType;
        // スキル効果倍率_スピード値
        public float machineSkillSpeedFactor;
        // スキル効果倍率
        public float machineSkillEffectFactor;
        // スキル効果継続時間
        public float machineSkillContinuanceTime;
        // スキル効果継続時間倍率
        public float machineSkillContinuanceTimeFactor;
        // スキルゲージ最大値
        public float machineSkillMaxValue;
        // スキルゲージ回復量
        public float machineSkillRegeneration;
        // パッシブスキルの種類
        public PassiveSkillType passiveSkillType;
        // スキル効果倍率
        public float passiveSkillEffectFactor;

    }
    /**
     *　NPCスキル補正パラメータ管理
     */
    [Serializable]
    public class DebugNPCSkillParameter
    {
        //種類
        public int skillType;
        //原本
        public int masterValue;
    }

    /**
     *　NPCブースト値補正パラメータ管理
     */
    [Serializable]
    public class DebugNPCBoostParameter
    {
        //種類
        public int boostType;
        //フラグ
        public int boostFlag;
        //原本
        public int masterValue;
    }

    /**
     *　NPC安定振りなどパラメータ管理
     */
    [Serializable]
    public class DebugNpcStableProbability
    {
        //コースアウトの確率
        public float courseOut;
        //ソーラーバッテリー減少の確率
        public float batteryReduce;
        //加速開始の確率
        public float boostStart;
        //ジャンプ着地成功の確率
        public float landingSuccess;
    }
    /**
     *　NPCコーナー速度パラメータ管理
     */
    [Serializable]
    public class DebugNpcCorneringProbability
    {
        //コースアウトの確率
        public float courseOut;
        //グッドコーナー確率
        public float goodCornering;
        //パーフェクトコーナー確率
        public float perfectCornering;
    }

    [Serializable]
    public class DebugMainCarInfo
    {
        // 車パラメータ
        public DebugCarParameterInfo carParameterObject;

        // 装備部品スキル管理リスト
        public List<string> partSkillList;

        // 車スキル
        public DebugCarSkillInfo skillInfoObject;

        /// <summary>
        /// Pre-fills five empty part-skill entries so indexes 0 to 4 exist before anything is
        /// assigned. Every list and nested object starts non-null.
        /// </summary>
        public DebugMainCarInfo()
        {
            carParameterObject = new DebugCarParameterInfo();
            partSkillList = new List<string>();

            for (int i = 0; i < 5; i++)
            {
                partSkillList.Add(string.Empty);
            }

            skillInfoObject = new DebugCarSkillInfo();
        }
    }

    [Serializable]
    public class DebugNPCCarInfo
    {
        // 車パラメータ
        public DebugCarParameterInfo carParameterObject;

        // 装備部品スキル管理リスト
        public List<string> partSkillList;

        // 車スキル
        public DebugCarSkillInfo skillInfoObject;

        //スキル習得状態管理
        public DebugNPCSkillParameter npcSkillParam;

        //カーブースト状態管理
        public List<DebugNPCBoostParameter> npcBoostParam;

        //NPC成功判定管理
        public DebugNpcStableProbability npcStableProbability;

        /// <summary>
        /// Cornering probabilities for the NPC, kept beside the stability probabilities above.
        /// </summary>
        public DebugNpcCorneringProbability npcCorneringProbability;

        /// <summary>
        /// Uses the same five part-skill slots as DebugMainCarInfo, plus thirteen default boost
        /// entries and new NPC skill, stability and cornering objects, so no member is null after
        /// construction.
        /// </summary>
        public DebugNPCCarInfo()
        {
            carParameterObject = new DebugCarParameterInfo();
            partSkillList = new List<string>();

            for (int i = 0; i < 5; i++)
            {
                partSkillList.Add(string.Empty);
            }
                
            skillInfoObject = new DebugCarSkillInfo();
            npcSkillParam = new DebugNPCSkillParameter();
            npcBoostParam = new List<DebugNPCBoostParameter>();

            for (int i = 0; i < 13; i++)
            {
                npcBoostParam.Add(new DebugNPCBoostParameter());
            }

            npcStableProbability = new DebugNpcStableProbability();
            npcCorneringProbability = new DebugNpcCorneringProbability();
        }
    }

    /// <summary>
    /// インスペクタで編集するためのクラス
    /// </summary>
    public class DebugRoot : strange.extensions.context.impl.ContextView
    {
        /// <summary>
        /// Same object as the inherited context field, kept with its own type so OnDestroy can call
        /// ContextUnbind.
        /// </summary>
        DebugContext debugContext;

		/// <summary>
		/// These numeric values line up with GamePlayDebug.PlayMode and are compared as ints
		/// against GamePlayDebug.playMode.
		/// </summary>
		public enum PlayDataBaseMode
		{
			confirm = 0,
			develop = 1,
			testing = 2,
			staging = 3,
            live = 4
		}

		public PlayDataBaseMode playDataBaseMode = PlayDataBaseMode.testing;
        public string mobileVersion = "1.1.0";

        /// <summary>
        /// The game server's REST base (e.g. http://127.0.0.1:8080/rest); when set, it replaces the
        /// play mode's URL and the app version is appended as usual.
        /// </summary>
        public string serviceBaseUrl = string.Empty;

		public bool isLoadFromResources = false;

		public bool isHomeFromLocalJson = false;

		public bool isPlayFromLocalJson = false;

		public int courseId = 1;

        public int rankLevel = 0;

        public bool isLoadCarInfoFromView = false;
        /// <summary>
        /// The coefficient and car objects are built by their constructors, so the inspector shows
        /// every slot filled with defaults.
        /// </summary>
        public DebugCoefficient coefficient = new DebugCoefficient();

        public DebugMainCarInfo mainCar = new DebugMainCarInfo();

        public DebugNPCCarInfo npcCar = new DebugNPCCarInfo();

		/// <summary>
		/// The context is created in Awake, so it exists before Start runs. DontDestroyOnLoad keeps
		/// this object, and the context it holds, alive across scene loads.
		/// </summary>
		void Awake()
		{
			context = debugContext = new DebugContext(this);
			DontDestroyOnLoad(gameObject);
		}

		void Start()
		{
			GamePlayDebug.AdfurikunChangeMode();
		}

        /// <summary>
        /// Unbinds only when Awake has created the context.
        /// </summary>
        protected override void OnDestroy()
        {
            if (debugContext != null)
            {
                debugContext.ContextUnbind();
            }
        }
    }
        
    /// <summary>
    /// インスペクタの情報を他スクリプトから参照するためのインスタンスを参照するためのクラス
    /// </summary>
    public class GamePlayDebug : MonoBehaviour
    {
		/// <summary>
		/// Static counterparts of DebugRoot's inspector fields, which any script can read without
		/// finding the DebugRoot object.
		/// </summary>
		public static bool isLoadFromResources = false;
		public static bool isHomeFromLocalJson = false;
		public static bool isPlayFromLocalJson = false;
		/// <summary>
		/// The home data's local JSON setting, under the name the mission pages read it by.
		/// </summary>
		public static bool isFromLocalJson { get { return isHomeFromLocalJson; } }

		public static int courseId = 1;

        public static int rankLevel = 0;

        /// <summary>
        /// Fixed key names for three background entries.
        /// </summary>
        public static string BackgroundKeyName_1 = "Background_1";
        public static string BackgroundKeyName_2 = "Background_2";
        public static string BackgroundKeyName_3 = "Background_3";
        public static bool isLoadCarInfoFromView = false;

        public static DebugCoefficient coefficient = new DebugCoefficient();

        public static DebugMainCarInfo mainCar = new DebugMainCarInfo();

        public static DebugNPCCarInfo npcCar = new DebugNPCCarInfo();

        /// <summary>
        /// Stored as an int so it can be compared with casts of either enum. TitleView's init turns
        /// the skip button on when this equals develop (1).
        /// </summary>
        public static int playMode = (int)DebugRoot.PlayDataBaseMode.confirm;

        public static string mobileVersion = string.Empty;

        public static string serviceBaseUrl = string.Empty;

        /// <summary>
        /// Server choice by playMode value, in the order of DebugRoot.PlayDataBaseMode.
        /// </summary>
        public enum PlayMode
        {
            /// <summary>
            /// product (0) and product_test (4) share their values with confirm and live in
            /// DebugRoot.PlayDataBaseMode.
            /// </summary>
            product = 0,
            develop = 1,
            testing = 2,
            staging = 3,
            product_test = 4
        }

        public static void AdfurikunChangeMode()
        {
        
        }

    }
}
