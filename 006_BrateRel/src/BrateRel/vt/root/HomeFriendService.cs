using Telravel.MiniCar.Model;
using Gree.Ville.LitJson;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

using Telravel;
using Telravel.Ws.Service;
using Telravel.Localize;


namespace BrateRel.vt.root
{
	/// <summary>
	/// Holds only injected members.
	/// </summary>
	public class HomeFriendService : IHomeFriendService
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		[Inject]
		public IEventDispatcher dispatcher { get; set; }

	}
}
