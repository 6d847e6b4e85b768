/*
 * Collects fixed values for the car during a run: physics thresholds and speeds, score factors,
 * gauge coefficients, camera heights, effect prefab names, and format strings and name prefixes
 * for building resource paths to car, parts, character and effect models. Every member is a public
 * const, so the compiler copies each value into the code that reads it, and every assembly that
 * uses a changed value must be rebuilt. Nothing here holds state or runs code.
 */
namespace BrateRel.vt.root
{
		public class CarConst
		{
				public const float CarSafeContactAngle = 75.0f;//Tire of the vehicle is judged to be on the ground when the vehicle is less than the angle
				public const float CarRotationX = -30f;//Vehicle rotation angle of initialization
				public const float CarMinSpeed = 80f;//Minimum speed of the vehicle
				public const float CarMaxRetardingForce = -1000.0f;//maximum resistance value
				/// <summary>
				/// Declared float but written as the whole number 10; the literal converts
				/// implicitly, so arithmetic with it is done in float.
				/// </summary>
				public const float carScale = 10;//Vehicle scale
				public const float CarStopExplosionTime = 2.0f;
				public const float JumpingEffectCorrectionAngle = 30.0f;
				public const float CheckRunDistanceToScoreFactor = 1f;//if checkRunDistance == 9000 → score = 9000 * 1
				/// <summary>
				/// Int, unlike the float factor just above, so an int distance multiplied by it
				/// stays in integer arithmetic, while the float factor turns the product into a
				/// float.
				/// </summary>
				public const int RunDistanceScoreFactor = 1;
				public const int ExcLimitLevelUp = 5;
				public const float HandlingAngleCorrection = 5.0f;
				public const float OpenSmallSubCameraHeight = 175.0f;
				public const float OpenBigSubCameraHeight = 220.0f;
				public const string UiNotifyInfoStatus = "UiNotifyInfoStatus";
				public const string RunMileage 		 = "RunMileage";
				public const string RunSpeed 			 = "RunSpeed";
				public const string RunMileageScore = "RunMileageScore";
				public const string EndFlag				 = "EndFlag";
				public const int ConerRoadLength		= 2000;

				public const float CarShakeJumpingHeight_Lv1 = 10.0f;
				public const float CarShakeJumpingHeight_Lv2 = 50.0f;
				public const float CarShakeJumpingHeight_Lv3 = 100.0f;

				public const float TapGeugeDisplayHightY = 20.0f;//Position of the head tip gauge
				public const float BlueGeugeCoefficient = 5f;
				public const float YellowGeugeCoefficient = 15f;
				public const float RedGeugeCoefficient = 20f;

				// Efficient particles
				public const string Effects = "Effects";
				public const string SandSmokingEffectSmall = "SandSmokingEffectSmall";
				public const string SandSmokingEffectMidiam = "SandSmokingEffectMidiam";
				public const string SandSmokingEffectLarge = "SandSmokingEffectLarge";
				public const string ExplodeSmokeEffect = "ExplodeSmokeEffect";
				public const string ExplosionEffect = "ExplosionEffect";
				public const string MineExplosionEffect = "MineExplosionEffect";
				public const string SpeedBoostEffect = "SpeedBoostEffect";
				public const string NiceBoostEffect = "NiceBoostEffect";
				public const string JumpingEffect = "JumpingEffect";
				public const string TireContactEffect = "TireContactEffect";
				/// <summary>
				/// These two field names drop the Effect suffix that their values carry, so search
				/// for "GetItemGoldEffect" rather than the field name when matching prefab names.
				/// </summary>
				public const string GetItemGold = "GetItemGoldEffect";
				public const string GetItemBattery = "GetItemBatteryEffect";
				public const string NoEnergySmokeEffect = "NoEnergySmokeEffect";
				public const string NoEnergySmokeEndEffect = "NoEnergySmokeEndEffect";
				public const string HitEffect = "HitEffect";
				public const string CornerEffect = "CornerEffect";
				public const string JumpingSkillEffect = "JumpingSkillEffect";
				public const string JumpingSkillEffectYellow = "JumpingSkillEffectYellow";
				public const string JumpingSkillEffectGreen = "JumpingSkillEffectGreen";
				public const string JumpingSkillEffectRed = "JumpingSkillEffectRed";
				public const string StraightSkillEffect = "StraightSkillEffect";
				public const string StraightSkillEffectYellow = "StraightSkillEffectYellow";
				public const string StraightSkillEffectGreen = "StraightSkillEffectGreen";
				public const string StraightSkillEffectRed = "StraightSkillEffectRed";
				public const string StraightSkillEffectBlack = "StraightSkillEffectBlack";
				public const float CarItemDistance = 900f;
				public const float CarItemMinSpeed = 130f;

				// Couse path model
				public const string CarPath = "Prefabs/Car/CarModel/{0}{1}/{2}";
				/// <summary>
				/// A name prefix, not a path; CarPath joins its first two placeholders with no
				/// separator, so formatting CarPath with "machine_", "1" and "model" gives
				/// "Prefabs/Car/CarModel/machine_1/model".
				/// </summary>
				public const string MachinePath = "machine_";
				public const string PartsPath = "Prefabs/Car/PartsModel/{0}/{1}/{2}";
				public const string RacerPath = "Prefabs/Car/Character/{0}/{1}";
				public const string AssetRacerPath = "Character_";
				public const string AssetRollerKey = "parts_roller_";
				public const string AssetBumperKey = "parts_bumper_";
				public const string AssetTireKey = "parts_tire_";
				public const string AssetWheelKey = "parts_wheel_";
				public const string AssetMotorKey = "parts_motor_";
				public const string AssetBearingKey = "parts_bearing_";
				public const string AssetSkillEffect = "effectId";
				public const string AssetSkillLogo = "logoId";
				public const string AssetSkillAnimator = "aniamtorId";
				public const string AssetBundleModel = "model";
				public const string AssetFBunmperModel = "fmodel";
				public const string AssetRBunmperModel = "rmodel";
				public const string AssetBundleSprite = "sprite";
				public const string AssetBundleCarLogo = "logo";

				public const string AssetHomeResult = "homeResult";
				public const string AssetPlayGarage = "playGarage";
				/// <summary>
				/// Both effect paths take a single placeholder for the effect name but sit in
				/// different folders, so the same name formatted into each gives two distinct
				/// paths.
				/// </summary>
				public const string EffectRunPath = "Prefabs/GamePlay/Effect/{0}";
				public const string EffectSkillPath = "Prefabs/Car/Effect/{0}";
				public const string ShadowName = "homeCarShadow";
				public const string CarMainView			= "CarMainView";
				/// <summary>
				/// The value differs from the field name: CarNPCView holds "CarMatchView".
				/// </summary>
				public const string CarNPCView			= "CarMatchView";

				/// <summary>
				/// Equals the number of cornering name constants that follow (U, Closs, Roll,
				/// Bank); adding a fifth name leaves this at 4 unless it is raised too.
				/// </summary>
				public const int CorneringCount 		= 4;
				public const string CorneringU			= "CorneringU";
				public const string CorneringCloss 		= "CorneringCloss";
				public const string CorneringRoll 		= "CorneringRoll";
				public const string CorneringBank		= "CorneringBank";


		}

}
