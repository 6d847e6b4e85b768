/*
 * Declares only a settable event dispatcher and no operations.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
	public interface IHomeFriendService
	{
		IEventDispatcher dispatcher {get;set;}


		
		
	}
}
