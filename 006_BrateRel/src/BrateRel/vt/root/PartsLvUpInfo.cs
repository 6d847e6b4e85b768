/*
 * Plain data holder with three ints: level, lvUpCost and totalExp.
 */
namespace BrateRel.vt.root
{
	public class PartsLvUpInfo
	{
		public int level;
		public int lvUpCost;
		public int totalExp;
	}
}
