/*
 * Gathers game-wide constants: tag strings for the car and its body, bumpers, rollers and tires,
 * integer codes for registration and login states, score and skill conversion points, battery
 * recovery, the UI reference resolution, access and difficulty limits, and ad and offerwall
 * identifiers.
 */
namespace BrateRel.vt.root
{
		/// <summary>
		/// The game constant.
		/// </summary>
		public class GamePlayConst
		{
				public const string TagCar 				= "Car";
				public const string TagCarBody 			= "CarBody";
				public const string TagCarBumperF 		= "CarBumperF";
				public const string TagCarBumperR 		= "CarBumperR";
				public const string TagRearRollerR		= "RearRollerR";
				public const string TagRearRollerL		= "RearRollerL";
				public const string TagFrontRollerR		= "FrontRollerR";
				public const string TagFrontRollerL		= "FrontRollerL";
				public const string TagCenterRollerR	= "CenterRollerR";
				public const string TagCenterRollerL	= "CenterRollerL";
				public const string TagFrontTire 		= "FrontTire";
				public const string TagRearTire 		= "RearTire";

				/// <summary>
				/// The registration state codes run from 0 to 3 and the login code jumps to 9; each
				/// value must stay distinct from the others.
				/// </summary>
				public const int RalbenorOffRegist				= 0;
				public const int RalbenorOnRegist				= 1;
				public const int UserContinuation				= 2;
				public const int LinkToRalbenorId				= 3;

				public const int RalbenorLogin				= 9;

				public const int GoldToScorePoint		    	= 2;
				public const int CarTurnToScore		    		= 10;

				public const int GoldToSkillPoint				= 1;


				public const int BatteryRecoveryPoint			= 100;

				// Reference resolution

				public const float FixedTimestep 				= 0.025f;
				/// <summary>
				/// 1334 by 750 is close to a 16:9 aspect ratio (1334 / 750 ≈ 1.78).
				/// </summary>
				public const float ReferenceResolutionX 		= 1334.0f;
				public const float ReferenceResolutionY 		= 750.0f;
				public const int DatabaseMaxAccess              = 10;
				public const int TurnButtonDisplayMileage 		= 0;//Mileage to display change button
				public const int GamePlayMaxDifficulty = 5;//Maximum Level
				public const string AdfurikunIdForPlayUI        = "YOUR_ADFURIKUN_IOS_PLAY_UI_ID";
				public const string AdfurikunIdForPlayResult    = "YOUR_ADFURIKUN_IOS_PLAY_RESULT_ID";
				public const string AdfurikunAndroidIdForPlayUI = "YOUR_ADFURIKUN_ANDROID_PLAY_UI_ID";
				public const string AdfurikunAndroidIdForPlayResult = "YOUR_ADFURIKUN_ANDROID_PLAY_RESULT_ID";
				public const string MetapsApplicationId = "YOUR_METAPS_APPLICATION_ID";
				/// <summary>
				/// A const string may be null; these two have no value, so code that reads them
				/// gets null rather than an empty string.
				/// </summary>
				public const string MetapsEndUser = null;
				public const string MetapsScenario = null;

				public const int ConstZero						= 0;
				public const int ConstOne						= 1;

				
		}
}
