/*
 * Handles GAME_OVER: PlayStop clears the game-over flag, so GameOver must be called second to keep
 * GAME_PLAY_OVER_UPDATE firing each frame.
 */
using UnityEngine;
using strange.extensions.command.impl;

namespace BrateRel.vt.root
{    
	/// <summary>
	/// クラス
	/// </summary>
	public class GameOverCommand : EventCommand
	{
		[Inject]
		public IGameTimer gameTimer {get; set;}

		public GameOverCommand ()
		{
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public override void Execute ()
		{			
			Retain ();
			Debug.Log("PLAY GAME OVER...");
			gameTimer.PlayStop();
			gameTimer.GameOver();
			Release ();
		}
	}
}
