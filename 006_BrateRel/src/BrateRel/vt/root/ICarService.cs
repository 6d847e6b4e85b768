/*
 * Exposes a settable dispatcher; SetPlayCarInfo returns a CarModel.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
	public interface ICarService
	{
		IEventDispatcher dispatcher {get;set;}

		CarModel SetPlayCarInfo();
		
	}
}
