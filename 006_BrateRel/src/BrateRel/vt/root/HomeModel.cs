/*
 * Groups the data the home screen reads: map, login, login bonus, notices, profile, trade items,
 * high score and latest star record. HomeService.HomeModelInitData fills each property from the
 * singleton's HomeManageModel.
 */
using System.Collections.Generic;

namespace BrateRel.vt.root
{
	public class HomeModel : IHomeModel
	{
        //游玩地图数据
        public PlayMapModelInfo playMapModelInfo { get; set; }

        //用户登录数据
        public RalbenorLoginInfo ralbenorLoginInfo { get; set; }

        //登录bonus数据
        public LoginBonusModel loginBonus { get; set; }

        //公告
        public List<NoticeInfo> noticeInfoList { get; set; }

        //Profile情报
        public ProfileInfo profileInfo { get; set; }

        //Trade出售物品
        public List<TradeInitItem> tradeInitItemList { get; set; }

        //HighScore信息
        public HighScoreInfo highScoreInfo { get; set; }

        //StarLatestRecord记录数据
        public StarLatestRecord starLatestRecord { get; set; }
	}
}
