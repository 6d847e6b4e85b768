/*
 * Holds home-page objects that other code fills so they can be used again when returning to the
 * first page. Reset forwards to three of them and leaves the others as they are.
 */
using System.Collections.Generic;

namespace BrateRel.vt.root
{
	/// <summary>
	/// 一時保存用モデル
	/// ファーストページで戻る時利用する
	/// </summary>
	public class HomeBackManageModel
	{
		public HomeCarModelInfo homeCarModelInfo;// ホームページで使う台情報
		public PlayMapModelInfo playMapModelInfo;// ホームページで使う画面情報
		public List<TradeInitItem> tradeInitItemList
		{
			get;
			set;
		}
		public ProfileInfo profileInfo;// プロフィール情報
		public FriendViewInfo friendShowInfo;//　ホームページで使う友人情報
		public HighScoreInfo highScoreInfo;// ハイスコア情報
		public LoginBonusModel loginBonus;// ログインボーナス情報
		public GachaModel gachaModel;// ガチャ情報

		public HomeBackManageModel()
		{
			
		}
		
		/// <summary>
		/// Each target is checked for null first, so a partly filled model can be reset; the trade
		/// list, profile, high score and gacha entries keep their values.
		/// </summary>
		public void Reset()
		{
			if(playMapModelInfo != null)
			{
				playMapModelInfo.Reset();
			}
			if(friendShowInfo != null)
			{
				friendShowInfo.Reset();
			}
			if(loginBonus != null)
			{
				loginBonus.Reset();
			}
		}
	}
}
