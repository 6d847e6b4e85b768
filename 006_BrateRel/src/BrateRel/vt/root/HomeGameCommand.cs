/*
 * Handles HOME_LOOP by switching the injected timer to home mode, so GameLoop dispatches
 * GAME_HOME_UPDATE every frame.
 */
using UnityEngine;
using strange.extensions.command.impl;

namespace BrateRel.vt.root
{    
	/// <summary>
	/// クラス
	/// </summary>
	public class HomeGameCommand : Command
	{
		[Inject]
		public IGameTimer timer {get; set;}
		
		public HomeGameCommand ()
		{
		}
		
		
		/// <summary>
		/// 初期化
		/// </summary>
		public override void Execute ()
		{			
			Retain ();
			timer.HomeStart ();
			Release ();
		}
	}
}
