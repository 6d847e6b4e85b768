/*
 * Holds the home screen's data as settable properties: play map, login bonus, notices, profile,
 * trade items, high score, latest star record and ralbenorLoginInfo. Two of them are lists. It
 * declares no methods and no dispatcher.
 */
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
    public interface IHomeModel
	{
         PlayMapModelInfo playMapModelInfo { get; set; }
         LoginBonusModel loginBonus { get; set; }
         List<NoticeInfo> noticeInfoList { get; set; }
         ProfileInfo profileInfo { get; set; }
         List<TradeInitItem> tradeInitItemList { get; set; }
         HighScoreInfo highScoreInfo { get; set; }
         StarLatestRecord starLatestRecord { get; set; }
         RalbenorLoginInfo ralbenorLoginInfo { get; set; }
 

	}
}
