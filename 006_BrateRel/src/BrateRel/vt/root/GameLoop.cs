/*
 * A MonoBehaviour that sends one update event per frame for the current mode while the static
 * GameUpdates flag is set: GAME_PLAY_UPDATE in play mode and GAME_HOME_UPDATE in home mode. The
 * Start and Stop methods are reached through IGameTimer from the root commands and switch that
 * mode and flag.
 */
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.mediation.api;


namespace BrateRel.vt.root
{
	/// <summary>
	/// ゲームタイマー
	/// </summary>
	public class GameLoop : MonoBehaviour,IGameTimer
	{

		/// <summary>
		/// Static, so every instance shares it; each constructor call resets it to false.
		/// </summary>
		public static bool GameUpdates = false;

		private bool gameover = false;

		private SceneLoadEvent sceneType;


		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher {get; set;}

		public GameLoop ()
		{
			GameUpdates = false;
		}

		/// <summary>
		/// ホームLoopスタート
		/// </summary>
		public void HomeStart()	{
			GameUpdates = true;
			gameover = false;
			sceneType = SceneLoadEvent.LoadHomeScene;
		}

		public void HomeStop() {
			GameUpdates = false;
			sceneType = SceneLoadEvent.LoadHomeScene;
		}

		/// <summary>
		/// プレイLoopスタート
		/// </summary>
		public void PlayStart()	{
			GameUpdates = true;
			gameover = false;
			sceneType = SceneLoadEvent.LoadPlayScene;
		}

		/// <summary>
		/// プレイLoopストップ
		/// </summary>
		public void PlayStop() {
			GameUpdates = false;
			gameover = false;
			sceneType = SceneLoadEvent.None;
		}

		public void GameOver() {
			gameover = true;	
		}


		void Update()
		{
			if (GameUpdates && dispatcher != null) {
				if (sceneType == SceneLoadEvent.LoadPlayScene) {
					dispatcher.Dispatch (GameEvent.GAME_PLAY_UPDATE);
				} else if (sceneType == SceneLoadEvent.LoadHomeScene) {
					dispatcher.Dispatch (GameEvent.GAME_HOME_UPDATE);
				}
			} 

			// This check does not depend on GameUpdates. After GameOver, GAME_PLAY_OVER_UPDATE
			// fires every frame until HomeStart, PlayStart or PlayStop clears the flag; HomeStop
			// leaves it set.
			if (gameover) {
				dispatcher.Dispatch(GameEvent.GAME_PLAY_OVER_UPDATE);		
			}
		}
	}

}
