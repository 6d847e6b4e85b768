/// <summary>
/// Note:Factor value is Easy carry out the tuning of the value of Factor, 
/// and go into the work that may fluctuate, and set the currently flicked up value.
/// </summary>
public class GamePlayFactor
{
		// Super speed
		public const float BoostMaxTime						= 10f; 
		
		// Jumping factor
		public const float FlightTimeFactor							= 0.1f;	//Flight time factor (b)
		
		// Combo factor
		public const float TrickCompCountFactor						= 0.5f;
		
		// Incidence angle at which the vehicle eye collides
		public const float IncidenceAngle							= 20.0F;
		/// <summary>
		/// Pairs with IncidenceAngle of 20 degrees.
		/// </summary>
		public const float IncidenceAngleFactor						= 0.2f;

		// Item acquisition
		public const int   CarBoostSpeedMaxNum						= 100;
		/// <summary>
		/// Stays within the 100 cap of CarBoostSpeedMaxNum above.
		/// </summary>
		public const float CarBoostSpeed							= 50;
		public const float CarBoostSpeedFactor						= 0.2f;

		// Fence
		public const float SpeedDownFactorToRock					= 0.1f; //Acceleration
		/// <summary>
		/// Durations here are in seconds; the sand and wind slowdowns last 3, five times the
		/// fence's 0.6.
		/// </summary>
		public const float SpeedDownTimeToRock						= 0.6f; //Resistance time

		// Mine
		public const float VectorUpFactorToMine						= 500.0f;//Jump power
		/// <summary>
		/// This force is split across two axes.
		/// </summary>
		public const float TorqueFactorToMine						= 200.0f;//Rotating force (distributed in two directions)

		// Sand
		public const float SpeedDownFactorToSand					= 0.1f; //Acceleration
		public const float SpeedDownTimeToSand						= 3.0f; //Resistance time

		// Wind
		public const float SpeedDownFactorToWind					= 0.2f; //Acceleration
		public const float SpeedDownTimeToWind						= 3.0f; //Resistance time
		public const float VectorDownFactorToWind					= 20.0f; //Descending force
		public const float VectorUpFactorToWind						= 10.0f; //Up power
		public const float TorqueFactorToWind						= 200.0f; //Rotational Force

		// Plankton
		public const float SpeedDownFactorToPlanktonic				= 0.1f; //Acceleration
		public const float SpeedDownTimeToPlanktonic				= 3.0f; //Resistance time
		public const float VectorDownFactorToPlanktonic				= 20.0f; //Descending force
		public const float VectorUpFactorToPlanktonic				= 10.0f; //Up power
		public const float TorqueFactorToPlanktonic					= 200.0f; //Rotational Force

		// Jump results

		public const float LandingAngleFactorMin					= 30.0f;	//Minimum compensation angle (30°~)
		public const float LandingAngleFactorMax					= 330.0f;   //Excellent response to angle(330°~)

		// Jump results Points
		public const float LongJumpDistance						    = 250;   //Long jump
		public const float BigAirJumpHeight 					    = 100;
		public const float LongTimeJumpTime 					    = 3;
		/// <summary>
		/// The comment range 30 to 35 is not kept by any value here; only 30 and 50 are set.
		/// </summary>
		public const float ReversalJumpDistance						= 30;	//Reverse jump (Minimum - reverse point: minimum 30 / reverse point: maximum 35)
		public const float ReversalJumpCorrection					= 50;	//Reverse jump (Minimum - reverse point: minimum 30 / reverse point: maximum 35)
		public const float RearTireRunDistance						= 50;	//Anchor Free Running

		//Jump results addition method
		public const int RightSpinPoint						        = 10;
		public const int LeftSpinPoint				            	= 10;
		public const int LandingFrontTirePoint				        = 5;
		public const int LandingRearTirePoint				        = 5;
		/// <summary>
		/// Awarded at the LongJumpDistance of 250.
		/// </summary>
		public const int LongDistanceJumpPoint						= 15;	//Long distance(250)
		public const int BigAirJumpPoint					        = 20;	//Big air(100)
		/// <summary>
		/// Awarded at the LongTimeJumpTime of 3 seconds.
		/// </summary>
		public const int LongTimeJumpPoint					        = 25;	//Hangtime(3sec)
		public const int ReversalJumpPoint					        = 30;	//Backwards jump(50p)
		public const int RearTireRunPoint					        = 35;	//Anchor free running(50p)

		//Jump results contact efficiency time
		public const float ChipEffectTime						    = 5;
		
		public const float ContactSafeAngleFactor					= 0.05f;//Tire touch efficiency available with incision
		
		public const int PuttyBonusEndurance						= 50;
}
