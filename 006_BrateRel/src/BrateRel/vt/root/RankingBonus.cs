/*
 * Data row for one ranking reward band, bounded by startOrder and endOrder, with what is given and
 * how many.
 */
namespace BrateRel.vt.root
{
	/// <summary>
	/// ランキングの報酬情報
	/// </summary>
	public class RankingBonus
	{
		public int startOrder;
		public int endOrder;
		public PresentCategory present;
		public PartType partType;
		public string masterId;
		public int bonusNumber;
		/// <summary>
		/// 報酬の説明
		/// </summary>
		public string bonusInfo = string.Empty;
	}
}
