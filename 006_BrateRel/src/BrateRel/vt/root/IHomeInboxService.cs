/*
 * Turns a PresentUpdateModel into an AssetBundleModle, beside a settable event dispatcher.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
	public interface IHomeInboxService
	{
		IEventDispatcher dispatcher {get;set;}

	    AssetBundleModle GetPresentResult(PresentUpdateModel UpdateModel);
	}
}
