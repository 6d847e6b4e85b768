namespace BrateRel.vt.root
{
	/// <summary>
	/// 利用者の登録大事情報
	/// </summary>
	public class UserFriendParam
	{
		/// <summary>
		/// 級
		/// </summary>
		public int userLevel;
		/// <summary>
		/// 最大フレンド操作人数
		/// </summary>
		public int maxFriendNumber;
	}
}
