namespace BrateRel.vt.root
{
	public class LvUpInfo
	{
		/// <summary>
		/// レベル
		/// </summary>
		public int level;
		/// <summary>
		/// 必要獲得資金
		/// </summary>
		public int lvUpCost;
		/// <summary>
		/// 累積経験値
		/// </summary>
		public int totalExp;
	}
}
