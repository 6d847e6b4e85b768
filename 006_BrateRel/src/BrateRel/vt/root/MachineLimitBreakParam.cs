/*
 * Data row of machine limit-break settings, held as list entries in MasterModel.
 */
namespace BrateRel.vt.root
{
	public class MachineLimitBreakParam
	{
		public int rarity;
		public int baseMaxLv;
		public int rebirthCnt;
		public int lbMaxLv;
		public int limitBreakCost;
		public int maxLvUp;
		public int slot;
	}
}
