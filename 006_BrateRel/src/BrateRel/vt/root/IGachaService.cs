/*
 * Turns a GachaResultModel into an AssetBundleModle, beside a settable event dispatcher.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
	public interface IGachaService
	{
		IEventDispatcher dispatcher {get;set;}

		AssetBundleModle getGachaResult(GachaResultModel gachaResult);
		
	}
}
