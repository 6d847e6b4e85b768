/*
 * Handles PLAY_LOOP by switching the injected timer to play mode, so GameLoop dispatches
 * GAME_PLAY_UPDATE every frame.
 */
using UnityEngine;
using strange.extensions.command.impl;

namespace BrateRel.vt.root
{    
	/// <summary>
	/// クラス
	/// </summary>
	public class PlayGameCommand : Command
	{
		[Inject]
		public IGameTimer timer {get; set;}

		public PlayGameCommand ()
		{
		}
		
		/// <summary>
		/// 初期化
		/// </summary>
		public override void Execute ()
		{			
			Retain ();
			timer.PlayStart ();
			Release ();
		}
	}
}
