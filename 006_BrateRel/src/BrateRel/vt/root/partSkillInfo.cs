namespace BrateRel.vt.root
{
	/// <summary>
	/// スペシャルパーツ説明情報
	/// </summary>
	public class partSkillInfo
	{
		/// <summary>
		/// スペシャルパーツアイコンタイプ
		/// </summary>
		public string partSkillType = string.Empty;
		/// <summary>
		/// スペシャルパーツアイコン名称
		/// </summary>
		public string partSkillName = string.Empty;
		/// <summary>
		/// スペシャルパーツアイコン説明
		/// </summary>
		public string partSkillDescription = string.Empty;
		/// <summary>
		/// レアパーツが付けた時変化量
		/// </summary>
		public int changeAmount;
	}
}
