/*
 * String keys for car events, each value equal to its own name. Car_ModelInit travels from the
 * start command to the mediator on the context dispatcher.
 */
using System;

namespace BrateRel.vt.root
{
	public class CarEvent
	{
        public const String Car_ModelInit = "Car_ModelInit";

        public const String Car_TapAngelRevise = "Car_TapAngelRevise";

        public const String Car_TurnLeftDown = "Car_TurnLeftDown";
        public const String Car_TurnLeftUp = "Car_TurnLeftUp";
        public const String Car_TurnRightDown = "Car_TurnRightDown";
        public const String Car_TurnRightUp = "Car_TurnRightUp";

		public const String Car_InvokeSkill = "Car_InvokeSkill";

		public const String Car_BatteryEmpty = "Car_BatteryEmpty";

		public const String Car_SpeedBoostFinished = "Car_SpeedBoostFinished";
		public const String Car_RunStart = "Car_RunStart";


		public const String Car_GetSmallItemSE = "Car_GetSmallItemSE";

		/// <summary>
		/// These four are raised on the view's own dispatcher and handled by CarContextMediator.
		/// </summary>
		public const String Car_PlaySE = "Car_PlaySE";
		public const String Car_PlayVoice = "Car_PlayVoice";
		public const String Car_StopSE = "Car_StopSE";
		public const String Car_StartVoice = "Car_StartVoice";

	}
}
