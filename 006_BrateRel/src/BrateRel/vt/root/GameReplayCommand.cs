/*
 * Handles GAME_REPLAY and undoes a pause: it sets Time.timeScale back to 1 and restarts the
 * play-mode update events through PlayStart.
 */
using UnityEngine;
using strange.extensions.command.impl;

namespace BrateRel.vt.root
{    
	/// <summary>
	/// クラス
	/// </summary>
	public class GameReplayCommand : EventCommand
	{
		[Inject]
		public IGameTimer gameTimer {get; set;}

		public GameReplayCommand ()
		{
		}
		
		/// <summary>
		/// 初期化
		/// </summary>
		public override void Execute ()
		{			
			Retain ();
			Time.timeScale = 1.0f;
			gameTimer.PlayStart();
			Release ();
		}
	}
}
