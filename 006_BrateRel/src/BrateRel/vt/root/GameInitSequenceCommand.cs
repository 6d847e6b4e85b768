/*
 * Declares a strange SequenceCommand for game init; its constructor and Execute have empty bodies,
 * so running it in a sequence does no work.
 */
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;

namespace BrateRel.vt.root
{
	/// <summary>
	/// クラス
	/// </summary>
	public class GameInitCommand : SequenceCommand
	{
		public GameInitCommand()
		{
		}

		/// <summary>
		/// コマンド実行
		/// </summary>
		public override void Execute()
		{
		}
	}
}
