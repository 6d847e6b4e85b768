/*
 * Holds the home high score figures; every one is kept as a string that defaults to empty.
 */
namespace BrateRel.vt.root
{
	public class HighScoreInfo
	{
		public string bestRecord = string.Empty;
		public string highestDistance = string.Empty;//最高飞行距离
		public string getPoint = string.Empty;//站点数
		public string playCount = string.Empty;//游玩次数
		public string successTrick = string.Empty;//成功特技数
		public string getGold = string.Empty;//获取金币数量
	}
}
