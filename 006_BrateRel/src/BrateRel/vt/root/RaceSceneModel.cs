using System.Collections.Generic;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using LitJson;
namespace BrateRel.vt.root
{
	/// <summary>
	/// レーススキル情報
	/// </summary>
	public class SkillInfo 
	{
		/// <summary>
		/// 機体スキルのタイプ(車体ID)
		/// </summary>
		public MachineSkillType machineSkillType { get; set; }
		/// <summary>
		/// 機体スキル発動中のみのスピードの任意補正にかける係数
		/// </summary>
		public float machineSkillSpeedFactor { get; set; }
		/// <summary>
		/// 機体スキル発動時のみの効果上昇値の任意補正にかける係数
		/// </summary>
		public float machineSkillEffectFactor { get; set; }
		
		/// <summary>
		/// 機体スキル持続時間
		/// </summary>
		public float machineSkillContinuanceTime { get; set; }
		
		/// <summary>
		/// 機体スキル持続時間の任意補正にかける係数
		/// </summary>
		public float machineSkillContinuanceTimeFactor { get; set; }
		/// <summary>
		/// 機体スキル量
		/// </summary>
		public float machineSkillMaxValue { get; set; }
		/// <summary>
		/// 機体スキル回復量
		/// </summary>
		public float machineSkillRegeneration { get; set; }
		/// <summary>
		/// 機体スキル持続
		/// </summary>
		public float machineSkillDuration { get; set; }
		/// <summary>
		/// パッシブスキルのタイプ
		/// </summary>
		public PassiveSkillType passiveSkillType { get; set; }
		/// <summary>
		/// パッシブスキル発動中の効果上昇値の任意補正にかける係数
		/// </summary>
		public float passiveSkillEffectFactor { get; set; }
	}

	/// <summary>
	/// 電池情報
	/// </summary>
	public class CarBatteryInfo 
	{
		/// <summary>
		/// 電池残量
		/// </summary>
		public float batteryMaxValue { get; set; }
		/// <summary>
		/// 電池回復量
		/// </summary>
		public float batteryRegeneration { get; set; }
	}		

	/// <summary>
	/// Unlike the float info classes, these values are doubles.
	/// </summary>
	public class CarPropertyObject
	{
		/// <summary>
		/// 最高スピード
		/// </summary>
		public double maxSpeed {get;set;}
		
		/// <summary>
		/// 重さ
		/// </summary>
		public double weight{get;set;}
		
		/// <summary>
		/// 加速力
		/// </summary>
		public double accelerate{get;set;}
		
		/// <summary>
		/// 消費電池
		/// </summary> 
		public double batteryFuel{get;set;}
		
		/// <summary>
		/// 加速スピード(タップ後の一定時間)
		/// </summary>
		public double maxTapSpeed{get;set;}
		
		/// <summary>
		/// 加速度(タップ後の一定時間)
		/// </summary>
		public double maxTapAccelerate{get;set;}
		
	}
	/// <summary>
	/// 電池情報
	/// </summary>
	public class BatteryInfo
	{
		/// <summary>
		/// 電池残量
		/// </summary>
		public double batteryMaxValue {get;set;}
		/// <summary>
		/// 電池回復量
		/// </summary>
		public double batteryRegeneration {get;set;}
	}

	/// <summary>
	/// UIモデル(View参照用データコンテナクラス)
	/// </summary>
	public class UIModel
	{
		private int _speed;

		/// <summary>
		/// 走行距離
		/// </summary>
		private int _mileage;

		/// <summary>
		/// 合計スコア
		/// </summary>
		private int _score;

		/// <summary>
		/// 走行距離スコア
		/// </summary>
		private int _runScore;

		/// <summary>
		/// 直近のトリックタイプ
		/// </summary>
		private TrickType _trickType;

		/// <summary>
		/// 直近のトリックスコア
		/// </summary>
		private int _trickScore;

		/// <summary>
		/// ノーマルトリックの獲得数
		/// </summary>
		private int _trickCount;

		/// <summary>
		/// リアタイヤランタイプ
		/// </summary>
		private TrickType _rearTireRun = TrickType.RearTireRun;

		/// <summary>
		/// リアタイヤランスコア
		/// </summary>
		private int _rearTireRunScore;

		/// <summary>
		/// ブースト時間
		/// </summary>
		private int _speedBoostTime ;

		/// <summary>
		/// メダル獲得数
		/// </summary>
		private int _medalCount;

		/// <summary>
		/// 耐久値
		/// </summary>
		private int _durability;
		
		/// <summary>
		/// 機体スキル変数
		/// </summary>
		private UICarSkillInfo _carSkillInfo = new UICarSkillInfo();
		
		/// <summary>
		/// 機体バッテリ変数
		/// </summary>
		private UICarBatteryInfo _carBatteryInfo = new UICarBatteryInfo();
		
		/// <summary>
		/// 装着アイテムの使用変数
		/// </summary>
		private UIGainItemState _gainItemState = new UIGainItemState();
		
		/// <summary>
		/// 耐久値
		/// </summary>
		private UIDurabilityInfo _durabilityInfo = new UIDurabilityInfo();

		private bool _isBoosting;
		
		/// <summary>
		/// スキル未所持フラグ
		/// </summary>
		private bool _haveMachineSkill;
		
		private int _tapNum ;
		
		/// <summary>
		/// タップ効果フラグ
		/// </summary>
		private bool _tapFlag;
		
		/// <summary>
		/// endFlag starts as an empty string rather than null, so reading it before any result
		/// event yields "".
		/// </summary>
		private string _endFlag = string.Empty;
		
		/// <summary>
		/// ジャスティス用変数
		/// </summary>
		private int _stable;
		
		/// <summary>
		/// trickCoefficient starts at 1 and is not touched by Reset.
		/// </summary>
		private float _trickCoefficient = 1;
		
		/// <summary>
		/// UIModelコンストラクタ
		/// </summary>
		public UIModel ()
		{
			// Reset runs at construction, so a new model starts from the same state as a reset
			// one.
			Reset ();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public void Reset ()
		{
			// Only the fields listed here are restored. Trick count, trick score, durability, tap
			// values, stable, endFlag, trickCoefficient, the boost and tap flags, and the nested
			// info objects keep their current values across Reset.
			_speed = 0;
			_mileage = 0;
			_runScore = 0;
			_score = 0;
			_trickType = TrickType.None;
			// The rear tire run type is restored to RearTireRun, not None.
			_rearTireRun = TrickType.RearTireRun;
			_rearTireRunScore = 0;
			_speedBoostTime = 0;
			_medalCount = 0;
			_haveMachineSkill = false;
		}
		
		/// <summary>
		/// 耐久値を設定
		/// </summary>
		public void setDurabilityInfo( float durabilityMaxValue,float durabilityRegeneration ){
			// This overwrites the values in the existing UIDurabilityInfo instance. Views holding
			// durabilityInfo see the change without refetching it.
			_durabilityInfo.durabilityInfoMaxValue = durabilityMaxValue;
			_durabilityInfo.durabilityRegeneration = durabilityRegeneration;
		}
		
		/// <summary>
		/// UIに表示する
		/// 走行状態のUIステータスを設定する
		/// </summary>
		/// <param name="carSpeed">車速.</param>
		/// <param name="runMileage">走行距離.</param>
		/// <param name="runDistanceScore">走行距離.</param>
		public void SetUiInfoStatus ( int carSpeed, int runMileage, int runDistanceScore )
		{
			_speed = carSpeed;
			_mileage = runMileage;
			_runScore = runDistanceScore;
		}
		
		/// <summary>
		/// Sets the car skill info.
		/// </summary>
		/// <param name="machineSkillType">Machine skill type.</param>
		/// <param name="machineSkillSpeedFactor">Machine skill speed factor.</param>
		/// <param name="machineSkillEffectFactor">Machine skill effect factor.</param>
		/// <param name="machineSkillContinuanceTime">Machine skill continuance time.</param>
		/// <param name="machineSkillContinuanceTimeFactor">Machine skill continuance time factor.</param>
		/// <param name="passiveSkillType">Passive skill type.</param>
		/// <param name="passiveSkillEffectFactor">Passive skill effect factor.</param>
		/// <param name="machineSkillMaxValue">Machine skill max value.</param>
		/// <param name="machineSkillRegeneration">Machine skill regeneration.</param>
		/// <param name="machineSkillDuration">Machine skill duration.</param>
		public void SetCarSkillInfo ( 	MachineSkillType machineSkillType, 
											float machineSkillSpeedFactor, 
											float machineSkillEffectFactor, 
											float machineSkillContinuanceTime, 
											float machineSkillContinuanceTimeFactor,
											
											PassiveSkillType passiveSkillType, 
											float passiveSkillEffectFactor ,
											float machineSkillMaxValue,
											float machineSkillRegeneration,
											float machineSkillDuration
										)
		{
			// The values are copied into the single UICarSkillInfo instance that carSkillInfo
			// returns. Parameter order differs from field order: the passive values come before
			// the max, regeneration and duration values.
			_carSkillInfo.machineSkillType = machineSkillType;
			_carSkillInfo.machineSkillSpeedFactor = machineSkillSpeedFactor;
			_carSkillInfo.machineSkillEffectFactor = machineSkillEffectFactor;
			_carSkillInfo.machineSkillContinuanceTime = machineSkillContinuanceTime;
			_carSkillInfo.machineSkillContinuanceTimeFactor = machineSkillContinuanceTimeFactor;
			_carSkillInfo.machineSkillMaxValue = machineSkillMaxValue;
			_carSkillInfo.machineSkillRegeneration = machineSkillRegeneration;
			_carSkillInfo.machineSkillDuration = machineSkillDuration;
										
			_carSkillInfo.passiveSkillType = passiveSkillType;
			_carSkillInfo.passiveSkillEffectFactor = passiveSkillEffectFactor;
		}
		
		/// <summary>
		/// Sets the car battery info.
		/// </summary>
		/// <param name="batteryMaxValue">Battery max value.</param>
		/// <param name="batteryRegeneration">Battery regeneration.</param>
		/// <param name="batteryUsingUnit">Battery using unit.</param>
		public void SetCarBatteryInfo ( float batteryMaxValue,
										float batteryRegeneration,
										float batteryUsingUnit )
		{
			// The same UICarBatteryInfo instance is updated in place.
			_carBatteryInfo.batteryMaxValue = batteryMaxValue;
			_carBatteryInfo.batteryRegeneration = batteryRegeneration;
			_carBatteryInfo.batteryUsingUnit = batteryUsingUnit;
		}
		
		/// <summary>
		/// Sets the item use state.
		/// </summary>
		/// <param name="isUsedGear">If set to <c>true</c> is used gear.</param>
		public void SetItemUseState ( bool isUsedGear )
		{
			// true means the gear can be used and false means it cannot, per UIGainItemState.
			_gainItemState.isUsedGear = isUsedGear;
		}

		
		public bool isBoosting{
			get{return _isBoosting;}
			set{_isBoosting = value;}
		}
		
		/// <summary>
		/// ジャスティスのスタブル量
		/// </summary>
		/// <value>The stable.</value>
		public int stable{
			get{ return _stable;}
			set { _stable = value;}
		}
		
		/// <summary>
		/// スキル取得数
		/// </summary>
		/// <value>The tap noum.</value>
		public int tapNum{
			get{return _tapNum;}
			set{_tapNum = value;}
		}		
		
		/// <summary>
		/// skill実行フラグ
		/// </summary>
		/// <value><c>true</c> if tap flag; otherwise, <c>false</c>.</value>
		public bool tapFlag{
			get{return _tapFlag;}
			set{_tapFlag = value;}
		}
		
		/// <summary>
		/// Gets or sets the trick coefficient.
		/// </summary>
		/// <value>The trick coefficient.</value>
		public float trickCoefficient{
			get{return _trickCoefficient;}
			set {_trickCoefficient = value;}
		}
		
		/// <summary>
		/// 結果イベント
		/// </summary>
		/// <value>The end flag.</value>
		public string endFlag{
			get{return _endFlag;}
			set{_endFlag = value;}
		}
		
		/// <summary>
		/// 車速
		/// </summary>
		public int speed
		{
			// speed, mileage and runScore are read-only from outside and change only through
			// SetUiInfoStatus.
			get { return _speed; }
		}
		
		/// <summary>
		/// 走行距離
		/// </summary>
		public int mileage
		{
			get { return _mileage; }
		}
		
		/// <summary>
		/// 走行距離スコア
		/// </summary>
		public int runScore
		{
			get { return _runScore; }
		}
		
		/// <summary>
		/// 合計スコア
		/// </summary>
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}

		/// <summary>
		/// 直近のトリックタイプ
		/// </summary>
		public TrickType trickType
		{
			get { return _trickType; }
			set { _trickType = value; }
		}
		
		/// <summary>
		/// ノーマルトリックの獲得数
		/// </summary>
		public int trickCount
		{
			get { return _trickCount; }
			set { _trickCount = value; }
		}

		/// <summary>
		/// 直近のトリックスコア
		/// </summary>
		public int trickScore
		{
			get { return _trickScore; }
			set { _trickScore = value; }
		}

		/// <summary>
		/// リアタイヤランタイプ
		/// </summary>
		public TrickType rearTireRun
		{
			get { return _rearTireRun; }
			set { _rearTireRun = value; }
		}

		/// <summary>
		/// リアタイヤランスコア
		/// </summary>
		public int rearTireRunScore
		{
			get { return _rearTireRunScore; }
			set { _rearTireRunScore = value; }
		}

		/// <summary>
		/// ブースト時間
		/// </summary>
		public int speedBoostTime
		{
			get { return _speedBoostTime; }
			set { _speedBoostTime = value; }
		}

		/// <summary>
		/// メダル獲得数
		/// </summary>
		public int medalCount
		{
			get { return _medalCount; }
			set { _medalCount = value; }
		}
		
		/// <summary>
		/// 耐久値
		/// </summary>
		public int durability
		{
			get { return _durability; }
			set { _durability = value; }
		}
		
		/// <summary>
		/// 機体スキル変数取得
		/// </summary>
		/// <value>The car skill info.</value>
		public UICarSkillInfo carSkillInfo { get { return _carSkillInfo;} }
		
		/// <summary>
		/// 機体バッテリ変数取得
		/// </summary>
		/// <value>The car battery info.</value>
		public UICarBatteryInfo carBatteryInfo { get { return _carBatteryInfo;} }
		
		/// <summary>
		/// 装着アイテム(ギア)変数取得
		/// </summary>
		/// <value>The gain item state.</value>
		public UIGainItemState gainItemState { get { return _gainItemState;} }
		
		/// <summary>
		/// 耐久値変数取得
		/// </summary>
		/// <value>The durability info.</value>
		public UIDurabilityInfo durabilityInfo { get { return _durabilityInfo;} }
	}
	
	/// <summary>
	/// 機体スキルパラメータ
	/// </summary>
	public class UICarSkillInfo{
		/// <summary>
		/// 機体スキルのタイプ(車体ID)
		/// </summary>
		public MachineSkillType machineSkillType { get; set; }
		/// <summary>
		/// 機体スキル発動中のみのスピードの任意補正にかける係数
		/// </summary>
		public float machineSkillSpeedFactor { get; set; }
		/// <summary>
		/// 機体スキル発動時のみの効果上昇値の任意補正にかける係数
		/// </summary>
		public float machineSkillEffectFactor { get; set; }
		
		/// <summary>
		/// 機体スキル持続時間
		/// </summary>
		public float machineSkillContinuanceTime { get; set; }
		
		/// <summary>
		/// 機体スキル持続時間の任意補正にかける係数
		/// </summary>
		public float machineSkillContinuanceTimeFactor { get; set; }
		/// <summary>
		/// 機体スキル量
		/// </summary>
		public float machineSkillMaxValue { get; set; }
		/// <summary>
		/// 機体スキル回復量
		/// </summary>
		public float machineSkillRegeneration { get; set; }
		/// <summary>
		/// 機体スキル持続
		/// </summary>
		public float machineSkillDuration { get; set; }
		/// <summary>
		/// パッシブスキルのタイプ
		/// </summary>
		public PassiveSkillType passiveSkillType { get; set; }
		/// <summary>
		/// パッシブスキル発動中の効果上昇値の任意補正にかける係数
		/// </summary>
		public float passiveSkillEffectFactor { get; set; }
	}

	/// <summary>
	/// 機体バッテリパラメータ
	/// </summary>
	public class UICarBatteryInfo{
		/// <summary>
		/// バッテリ量
		/// </summary>
		public float batteryMaxValue { get;set; }

		/// <summary>
		/// バッテリ回復量
		/// </summary>
		public float batteryRegeneration { get;set; }

		/// <summary>
		/// バッテリ消費値
		/// </summary>
		public float batteryUsingUnit { get;set; }
	}

	/// <summary>
	/// 装着アイテムパラメータ
	/// </summary>
	public class UIGainItemState{
		
		/// <summary>
		/// ギア（カスタムパーツ）の使用状態フラグ
		/// true : 使用可
		/// false : 使用不可
		/// </summary>
		public bool isUsedGear { get;set; }
		
	}

	/// <summary>
	/// 耐久値パラメータ
	/// </summary>
	public class UIDurabilityInfo{
		
		/// <summary>
		/// 耐久値
		/// </summary>
		public float durabilityInfoMaxValue { get;set; }
		
		/// <summary>
		/// 耐久回復量
		/// </summary>
		public float durabilityRegeneration { get;set; }
	}
	
	/// <summary>
	/// A new instance starts with a full battery and full durability, because each current value
	/// equals its maximum.
	/// </summary>
	public class CarFunctionParameter{
		/// <summary>
		/// 機体スキルのタイプ
		/// </summary>
		public MachineSkillType machineSkillType;
	
		/// <summary>
		/// スキルの使用される値
		/// </summary>
		public float skillCurrentValue;
		
		/// <summary>
		/// スキルゲージのPersent
		/// </summary>
		public float skillGaugePersent;
		
		/// <summary>
		/// スキルゲージのPersent(テンプ)
		/// </summary>
		public float skillGaugePersentTemp;
		
		/// <summary>
		/// アイテム効果時間
		/// </summary>
		public float itemEffectCurrentTime;
		
		/// <summary>
		/// バッテリ消費値　
		/// </summary>
		public float batteryUsingUnit = 2;
		
		/// <summary>
		/// バッテリ初期容量
		/// </summary>
		public float batteryMaxValue = 2000;
		
		/// <summary>
		/// バッテリ現在容量
		/// </summary>
		public float batteryCurrenValue = 2000;
		
		/// <summary>
		/// 耐久値：最大容量
		/// </summary>
		public float durabilityMaxValue = 100;
		
		/// <summary>
		/// 耐久値：現在容量
		/// </summary>
		public float durabilityCurrenValue = 100;
		
		/// <summary>
		/// スキル消耗
		/// </summary>
		public float skillUsigUnit = 1;
		
		/// <summary>
		/// スキル容量
		/// </summary>
		public float skillMaxValue = 100;
		
		/// <summary>
		/// スキルゲージ上げる量
		/// </summary>
		public float skillGaugeAddSpeed = 0.0013f;		
	}
	
	/// <summary>
	/// ランキング情報
	/// </summary>
	public class RankingInfo
	{
		/// <summary>
		/// 表示グループ選択
		/// 0 : マイグループランキングを表示
		/// 1 : レースランキングを表示
		/// </summary>
		public int groupType;
		
		/// <summary>
		/// ランキングの順位
		/// </summary>
		public int orderNumber;
		
		/// <summary>
		/// ユーザー
		/// </summary>
		public string userId = string.Empty;
		
		/// <summary>
		/// 名前
		/// </summary>
		public string name = string.Empty;
		
		/// <summary>
		/// スコア
		/// </summary>
		public string score = string.Empty;
	}
	
	public class GarageMissionChangeCommand : EventBaseCommand
	{
		/// <summary>
		/// These parameters are kept for resending when the failure handler gets code -1.
		/// </summary>
		public KeyValuePair<string,string>[] mParames;
		
		[Inject] 
		public IGarageMainService service{set; get;}
		
		public override void Execute()
		{
			// The command proceeds only when the activity indicator starts. If it returns false,
			// nothing is retained, no listener is registered and no request is sent.
			if( NavigationDialogUtils.StartActiveIndicator( contextView.GetComponent<MonoBehaviour>() ) ) {
				// Retain keeps this command alive until a response or the local data path calls
				// Release.
				Retain();
				// The listener has to be registered before the request goes out, because the reply
				// comes back through OnResultUpdataSuccess or OnResultUpdataFaild.
				SetDataLinsener( true, OnResultUpdataSuccess, OnResultUpdataFaild );
				// evt.data must hold a boxed int. Any other type makes this cast throw before a
				// request is made.
				int categoryType =(int)evt.data ;
				// The parameters are stored in a field so the failure handler can resend exactly
				// the same request.
				mParames = new KeyValuePair<string, string>[1];
				mParames[0] = new KeyValuePair<string, string>("pageIndex",categoryType.ToString());
				
				if(GamePlayDebug.isFromLocalJson==false){
					dataServer.OnSetTableValues("getPageMissionList",mParames);
				}else{
					// On the local JSON path no server reply will arrive, so the listener is
					// removed before the bundled file is read synchronously.
					SetDataLinsener( false, OnResultUpdataSuccess, OnResultUpdataFaild );
					TextAsset txt_ = Resources.Load("initJson/MissionResult") as TextAsset; 
						
					// The bundled file must deserialize into GarageMissionModel. If the resource
					// is missing, txt_ is null and ToString throws.
					GarageMissionModel result = JsonMapper.ToObject<GarageMissionModel>(txt_.ToString());
					service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageMissionResultView,result);
					NavigationDialogUtils.StopActiveIndicator();	
					Release();
				}
			}
		}
		
		/// <summary>
		/// A server reply is handled once. The listener is removed first, then the model is parsed
		/// and dispatched, the indicator stops, and the command is released.
		/// </summary>
		public void OnResultUpdataSuccess(IEvent evt)
		{
			SetDataLinsener( false, OnResultUpdataSuccess, OnResultUpdataFaild );
			GarageMissionModel result = null;
			// evt.data is expected to be the JSON text of a GarageMissionModel.
			result = JsonMapper.ToObject<GarageMissionModel>(evt.data.ToString());
			service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageMissionResultView,result);
			NavigationDialogUtils.StopActiveIndicator();	
			Release();

		}
		
		/// <summary>
		/// A code of -1 resends the same page request with the stored parameters, and the listener
		/// stays registered for it. Any other code stops the indicator, dispatches a load of the
		/// title scene and removes the listener.
		/// </summary>
		public void OnResultUpdataFaild(IEvent evt)
		{
			// evt.data must be a boxed int here, not the JSON text seen on success.
			int code =(int)evt.data;
			if( code == -1 )
			{
				dataServer.OnSetTableValues("getPageMissionList",mParames);
			}else{
				NavigationDialogUtils.StopActiveIndicator();
				dispatcher.Dispatch( SceneLoadEvent.LoadTitleScene );
				SetDataLinsener( false, OnResultUpdataSuccess, OnResultUpdataFaild );
			}
			Release();
		}
	}
	
	public class GarageMissionCommand : EventBaseCommand
	{
		public KeyValuePair<string,string>[] mParames;
		
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }
		
		[Inject] 
		public IGarageMainService service{set; get;}
		
		public override void Execute()
		{
			// This follows the same gate as the page-change command. Without a started indicator
			// the command does nothing.
			if( NavigationDialogUtils.StartActiveIndicator( contextView.GetComponent<MonoBehaviour>() ) ) {
				Retain();
				SetDataLinsener( true, OnResultUpdataSuccess, OnResultUpdataFaild );
				mParames = new KeyValuePair<string, string>[1];
				// The first load always asks for page "1", sent as a string like every other
				// parameter.
				mParames[0] = new KeyValuePair<string, string>("pageIndex","1");
				if(GamePlayDebug.isFromLocalJson==false){
					dataServer.OnSetTableValues("getPageMissionList",mParames);
				}else{
					// No server reply is expected for local data, so the listener is dropped
					// before the initial bundled list is used.
					SetDataLinsener( false, OnResultUpdataSuccess, OnResultUpdataFaild );

					TextAsset txt_ = Resources.Load("initJson/MissionInit") as TextAsset; 
					GarageMissionModel result = JsonMapper.ToObject<GarageMissionModel>(txt_.ToString());
					// The initial load dispatches GarageMissionView. Page changes and completions
					// dispatch GarageMissionResultView instead.
					service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageMissionView,result);
					NavigationDialogUtils.StopActiveIndicator();	
					Release();
				}
			}
		}
		
		public void OnResultUpdataSuccess(IEvent evt)
		{
			SetDataLinsener( false, OnResultUpdataSuccess, OnResultUpdataFaild );
			GarageMissionModel result = null;
			result = JsonMapper.ToObject<GarageMissionModel>(evt.data.ToString());
			service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageMissionView,result);
			NavigationDialogUtils.StopActiveIndicator();	
			Release();

		}
		
		/// <summary>
		/// A -1 code resends getPageMissionList with page "1" and keeps the listener. Other codes
		/// leave the garage for the title scene.
		/// </summary>
		public void OnResultUpdataFaild(IEvent evt)
		{
			int code =(int)evt.data;
			if( code == -1 )
			{
				dataServer.OnSetTableValues("getPageMissionList",mParames);
			}else{
				NavigationDialogUtils.StopActiveIndicator();
				dispatcher.Dispatch( SceneLoadEvent.LoadTitleScene );
				SetDataLinsener( false, OnResultUpdataSuccess, OnResultUpdataFaild );
			}
		}
	}
	
	public class GarageMissionUpdateCommand : EventBaseCommand
	{
		public KeyValuePair<string,string>[] mParames;
		
		[Inject] 
		public IGarageMainService service{set; get;}
		
		public override void Execute()
		{
			if( NavigationDialogUtils.StartActiveIndicator( contextView.GetComponent<MonoBehaviour>() ) ) {
				Retain();
				SetDataLinsener( true, OnResultUpdataSuccess, OnResultUpdataFaild );
				// evt.data must be a MissionUpdateModel. Each field is sent as its ToString text.
				MissionUpdateModel model =(MissionUpdateModel)evt.data;
				
				// The four parameters are sent to missionComplete in this order. pageIndex is
				// included so the reply can carry the page to show.
				mParames = new KeyValuePair<string, string>[4];
				mParames[0] = new KeyValuePair<string, string>("category",model.missionActivedType.ToString());
				mParames[1] = new KeyValuePair<string, string>("missionType",model.missionType.ToString());
				mParames[2] = new KeyValuePair<string, string>("difficulty",model.difficulty.ToString());
				mParames[3] = new KeyValuePair<string, string>("pageIndex",model.pageIndex.ToString());
				if(GamePlayDebug.isFromLocalJson==false){
					dataServer.OnSetTableValues("missionComplete",mParames);
				}else{
					// For local data the listener is removed first, and the canned MissionResult
					// file stands in for the reply.
					SetDataLinsener( false, OnResultUpdataSuccess, OnResultUpdataFaild );
					TextAsset txt_ = Resources.Load("initJson/MissionResult") as TextAsset; 
					GarageMissionModel result = JsonMapper.ToObject<GarageMissionModel>(txt_.ToString());
					// The profile mail count is overwritten with presentNum from the result before
					// the view is notified.
					HomeManageSingleton.Instance().homeManageModel.profileInfo.mailCount = result.presentNum;
					service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageMissionResultView,result);
					NavigationDialogUtils.StopActiveIndicator();	
					Release();
				}
			}
		}
		
		public void OnResultUpdataSuccess(IEvent evt)
		{
			SetDataLinsener( false, OnResultUpdataSuccess, OnResultUpdataFaild );
			GarageMissionModel result = null;
			result = JsonMapper.ToObject<GarageMissionModel>(evt.data.ToString());
			service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageMissionResultView,result);
			NavigationDialogUtils.StopActiveIndicator();	
			Release();

		}
		
		/// <summary>
		/// A -1 code resends missionComplete with the same four parameters. Any other code returns
		/// to the title scene.
		/// </summary>
		public void OnResultUpdataFaild(IEvent evt)
		{
			int code =(int)evt.data;
			if( code == -1 )
			{
				dataServer.OnSetTableValues("missionComplete",mParames);
			}else{
				NavigationDialogUtils.StopActiveIndicator();
				dispatcher.Dispatch( SceneLoadEvent.LoadTitleScene );
				SetDataLinsener( false, OnResultUpdataSuccess, OnResultUpdataFaild );
			}
			Release();
		}
	}	
	
	/// <summary>
	/// This is filled by JsonMapper from server or bundled JSON, so the field names must match the
	/// JSON keys. garageMissionList stays null when the key is absent.
	/// </summary>
	public class GarageMissionModel{
		public int pageIndex;
		public int pageNum;
		public int presentNum;
		public List<MissionModel> garageMissionList;
	}
}
