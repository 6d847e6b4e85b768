/*
 * Item identifiers held as the strings "1", "2" and "3".
 */
namespace BrateRel.vt.root
{
		public class ItemConst
		{
				public const string SpGearID = "1";
				public const string ZmcPuttyID = "2";
				public const string GpChipID = "3";
		}
}
