/*
 * Builds the initial HomeModel and returns garage change key/value pairs with the same signature
 * as IGarageMainService.getGarageChangeParam.
 */
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
	public interface IHomeService
	{
		IEventDispatcher dispatcher {get;set;}

		HomeModel HomeModelInitData();
        KeyValuePair<string, string>[] getGarageChangeParam();

    }
}
