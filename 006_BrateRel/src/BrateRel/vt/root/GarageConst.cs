/*
 * Holds garage button widths, a level cost, a compose rate, bronze, silver and gold experience
 * thresholds in rising order, and the string change-type codes "0" to "2".
 */
using UnityEngine;

namespace BrateRel.vt.root
{
		public class GarageConst
		{
				public const float ButtonSizeWidth     = 238.0f;
				public const float ButtonSlectSizeWidth = 300.0f;
				public const int LeveMoneyCnt = 150;
				public const double ComposeSameRate = 1.25;
				public const int bronzeExp = 650;
				public const int silverExp = 2800;
				public const int goldExp = 10000;

				public const string machineChange = "0";
				public const string partChange = "1";
				public const string allPartClear = "2";
		}
}
