/*
 * Mediator made for each registered DebugView. OnRegister calls Init on the injected view and then
 * UpdateListeners(true), and OnRemove calls UpdateListeners(false).
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

namespace BrateRel.vt.root
{
	public class DebugMediator : strange.extensions.mediation.impl.EventMediator {
		[Inject]
		public DebugView debugView { get; set; }

        public override void OnRegister()
		{
			debugView.Init();

			UpdateListeners(true);
		}

        public override void OnRemove()
		{
			UpdateListeners(false);
		}

		private void UpdateListeners(bool value)
		{
		}
    }
}
