/*
 * Prepares the opening track when play starts. It calls InitCulling and builds the first section
 * at x = 0, recording it as the current node. It then sets culling bounds and the first bonus and
 * next sections from that start, and requests game-play sound and background music.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher;

namespace BrateRel.vt.root
{
	public class MapStartCommand : EventCommand
	{
		public const float MapStartPostionX = 0;

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set;}

		public override void Execute ()
		{
			// Retain and Release bracket the work, all of which runs synchronously in between.
			Retain();
			EasyHillManager.Instance().InitCulling();
			GameObject nodeGB = MapService.setNewMapNodeCreate(MapStartPostionX,true);
			EasyHillManager.Instance().nowMapNodeGB = nodeGB;
			EasyHillManager.Instance().getMaxAndMinXCullSegments(MapStartPostionX);
			EasyHillManager.Instance().setNextBounusSection(null, MapStartPostionX);
			EasyHillManager.Instance().setNextMapSection(MapStartPostionX);
			InitSoundPlay();
			Release();

		}

		private void InitSoundPlay ()
		{
			dispatcher.Dispatch("SetSound", SoundSceneType.GamePlay);
			dispatcher.Dispatch ("PlayBGM", "BGM002");
		}
	}
}
