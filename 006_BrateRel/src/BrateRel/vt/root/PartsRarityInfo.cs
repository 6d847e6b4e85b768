/*
 * Plain data holder with four ints: rarity, upBaseExp, congenerExp and maxLevel.
 */
namespace BrateRel.vt.root
{
	public class PartsRarityInfo
	{
		public int rarity;
		public int upBaseExp;
		public int congenerExp;
		public int maxLevel;

	}
}
