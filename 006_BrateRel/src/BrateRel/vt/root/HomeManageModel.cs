using System.Collections.Generic;

namespace BrateRel.vt.root
{
	/// <summary>
	/// ファーストページ用のモデクル
	/// </summary>
	public class HomeManageModel
	{
		public HomeCarModelInfo homeCarModelInfo;// ホームページで使う台情報
		public PlayMapModelInfo playMapModelInfo;// ホームページで使う画面情報
		public LoginBonusModel loginBonus;// ログインボーナス情報
		public List<NoticeInfo> noticeInfoList;// お知らせ情報
		public FriendViewInfo friendShowInfo;//　ホームページで使う友人情報
		public ProfileInfo profileInfo;// プロフィール情報
		public RalbenorLoginInfo ralbenorLoginInfo;//　ログイン情報
		public List<TradeInitItem> tradeInitItemList;// 取引初期化情報
		public HighScoreInfo highScoreInfo;// ハイスコア情報
		public StarLatestRecord starLatestRecord;// スター最速記録
		public GachaModel gachaModel;// ガチャ情報
		public ShopModel shopModel;// ショップ情報
		public MasterModel masterModel;// マスター情報

		public HomeManageModel()
		{
		}

		/// <summary>
		/// Each member is reset only if it has been set, so a partly filled model can be reset.
		/// profileInfo, highScoreInfo, starLatestRecord and ralbenorLoginInfo are left as they are.
		/// </summary>
		public void Reset()
		{
			if(homeCarModelInfo != null)
			{
				homeCarModelInfo.Reset();
			}
			if(playMapModelInfo != null)
			{
				playMapModelInfo.Reset();
			}
			if(loginBonus != null)
			{
				loginBonus.Reset();
			}
			if(noticeInfoList != null)
			{
				noticeInfoList.Clear();
			}
			if(friendShowInfo != null)
			{
				friendShowInfo.Reset();
			}
			if(tradeInitItemList != null)
			{
				tradeInitItemList.Clear();
			}
			if (gachaModel != null)
			{
				gachaModel.Reset();
			}
			if (shopModel != null)
			{
				shopModel.Reset();
			}
			if (masterModel != null)
			{
				masterModel.Reset();
			}
		}
	}
}
