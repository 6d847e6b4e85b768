/*
 * Routes game events to the follow camera. Each play update runs CameraUpdate and each game-over
 * update runs CameraGameOver. Both listeners are added on register and removed on removal.
 */
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
	public class CameraFollowMediator : EventMediator
	{
		[Inject]
		public CameraFollow2D view{ get; set; }
		public CameraFollowMediator()
		{
		}
		public override void OnRegister()
		{
			UpdateListeners(true);
		}
		public override void OnRemove()
		{
			UpdateListeners(false);
		}

		private void UpdateListeners(bool value)
		{
			dispatcher.UpdateListener(value, GameEvent.GAME_PLAY_UPDATE, onGameUpdate);
			dispatcher.UpdateListener(value, GameEvent.GAME_PLAY_OVER_UPDATE, onGameOverUpdate);
		}

		private void onGameUpdate()
		{
			view.CameraUpdate();
		}

		private void onGameOverUpdate()
		{
			view.CameraGameOver();
		}
	}
}
