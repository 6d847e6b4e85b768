/*
 * Friend service bound to IHomeFriendService; it only receives the context view and event
 * dispatcher through injection and defines no other members.
 */
using LitJson;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

using Telravel;


namespace BrateRel.vt.root
{
	public class HomeFriendService : IHomeFriendService
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		[Inject]
		public IEventDispatcher dispatcher { get; set; }

	}
}
