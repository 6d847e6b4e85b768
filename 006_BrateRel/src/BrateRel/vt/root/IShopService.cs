/*
 * Accepts a shop JSON string and returns nothing; the dispatcher is settable.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
	public interface IShopService
	{
		IEventDispatcher dispatcher {get;set;}
	    void ShopUpdateJson(string shopJson);

    }
}
