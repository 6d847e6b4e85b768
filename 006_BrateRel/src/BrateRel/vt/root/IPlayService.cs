/*
 * Accepts a PlayResultModel through palyResultUpdate and returns string key/value pairs from
 * getPlayUpdataParams.
 */
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
	public interface IPlayService
	{
		IEventDispatcher dispatcher {get;set;}

		void palyResultUpdate (PlayResultModel playResult);

        KeyValuePair<string, string>[] getPlayUpdataParams();
		
	}
}
