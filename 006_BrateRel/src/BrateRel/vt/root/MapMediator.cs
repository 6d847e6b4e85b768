/*
 * Wires MapView to the event bus: OnRegister prepares the view and subscribes to GAME_PLAY_UPDATE,
 * each of which runs MapChangeCommand.mapChangeExecute; OnRemove unsubscribes before tearing the
 * view down.
 */
namespace BrateRel.vt.root
{
	using strange.extensions.dispatcher.eventdispatcher.api;
	using strange.extensions.mediation.impl;
	using UnityEngine;

	public class MapMediator : EventMediator
	{
        [Inject]
        public MapView view { get; set; }
		
		public override void OnRegister()
		{
            view.init();
            UpdateListeners (true);
		}
		
		public override void OnRemove()
		{
            UpdateListeners (false);
            view.UnInit ();
		}

        /// <summary>
        /// One method adds or removes the listener, keeping register and remove symmetric.
        /// </summary>
        private void UpdateListeners(bool value)
        {
            dispatcher.UpdateListener (value, GameEvent.GAME_PLAY_UPDATE, onGameUpdate);
        }

        private void onGameUpdate()
        {
            MapChangeCommand.mapChangeExecute ();
        }

	}
}
