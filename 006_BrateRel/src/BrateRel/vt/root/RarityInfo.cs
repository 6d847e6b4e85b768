namespace BrateRel.vt.root
{
	public class RarityInfo
	{
		/// <summary>
		/// レアリティー
		/// </summary>
		public int rarity;
		/// <summary>
		/// ベース経験値
		/// </summary>
		public int upBaseExp;
		/// <summary>
		/// 同族経験値
		/// </summary>
		public int congenerExp;
		/// <summary>
		/// 限界値
		/// </summary>
		public int maxLevel;
	}
}
