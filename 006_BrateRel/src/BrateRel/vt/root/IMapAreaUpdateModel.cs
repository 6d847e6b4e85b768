/*
 * Data shape with a user id, a TradeUpdateProfileInfo, a TradeUpdateItem list and an isEnough
 * flag, all settable.
 */
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
	public interface IMapAreaUpdateModel
	{
        int userId { get; set; }
        TradeUpdateProfileInfo profileInfo { get; set; }
        List<TradeUpdateItem> itemList { get; set; }
        bool isEnough { get; set; }

    }
}
