/*
 * Works on a PlayResultModel in two ways: playResultCalculation returns nothing, and
 * getResultUpdateParam builds string key/value pairs from it.
 */
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
	public interface IResultService
	{
		IEventDispatcher dispatcher {get;set;}

		KeyValuePair<string, string> [] getResultUpdateParam(PlayResultModel playResult);

		void playResultCalculation (PlayResultModel playResult);

		
	}
}
