/*
 * Handles GAME_PAUSE: it sets Time.timeScale to 0, which freezes scaled time, and stops the
 * per-frame update events through PlayStop.
 */
using UnityEngine;
using strange.extensions.command.impl;

namespace BrateRel.vt.root
{    
	/// <summary>
	/// クラス
	/// </summary>
	public class GamePauseCommand : EventCommand
	{
		[Inject]
		public IGameTimer gameTimer {get; set;}
		
		public GamePauseCommand ()
		{
		}
		
		/// <summary>
		/// 初期化
		/// </summary>
		public override void Execute ()
		{			
			Retain ();
			Time.timeScale = 0.0f;
			gameTimer.PlayStop();
			Release ();
		}
	}
}
