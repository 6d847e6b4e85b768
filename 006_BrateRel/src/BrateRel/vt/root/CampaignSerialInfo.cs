namespace BrateRel.vt.root
{
	public class CampaignSerialInfo
	{
		/// <summary>
		/// シリアル番号ID
		/// </summary>
		public string serialId = string.Empty;
		/// <summary>
		/// 開始日
		/// </summary>
		public string beginTime = string.Empty;
		/// <summary>
		/// 終了日
		/// </summary>
		public string endTime = string.Empty;
		/// <summary>
		/// 説明
		/// </summary>
		public string description = string.Empty;
	}
}
