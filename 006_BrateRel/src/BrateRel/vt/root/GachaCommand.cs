/*
 * Handles the home gacha button by dispatching RootEvent.LoadLeveScene with "HomeGacha". Retain
 * and Release come in the same call, so the command ends as soon as the event is sent.
 */
using UnityEngine;

using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;

namespace BrateRel.vt.root
{
	/// <summary>
	/// ホームのガチャボタンイベント
	/// </summary>
	public class GachaCommand : EventCommand
	{
		public static string sceneName;

		public GachaCommand ()
		{
		}

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView
		{
			get;
			set;
		}
		
		public override void Execute()
		{
			this.Retain();
			dispatcher.Dispatch(RootEvent.LoadLeveScene, "HomeGacha");
			this.Release();
		}
	}
}
