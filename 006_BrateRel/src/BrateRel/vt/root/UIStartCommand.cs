/*
 * On context start, dispatches Ui_InitParameter once so that listeners can initialize UI
 * parameters.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using UnityEngine.SceneManagement;

namespace BrateRel.vt.root {
	/// <summary>
	/// クラス:のUIView起動命令
	/// </summary>
	public class UIStartCommand : EventCommand {
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public UnityEngine.GameObject contextView { get; set; }
		/// <summary>
		/// コンストラクター
		/// </summary>
		public UIStartCommand():base() {
		}
		/// <summary>
		/// オーバライド関数：起動命令を実施
		/// </summary>
		public override void Execute() {
			// Retain and Release bracket a synchronous dispatch, so the command completes as soon
			// as the dispatch returns.
			Retain();
			dispatcher.Dispatch(UIEvent.Ui_InitParameter);
			Release();
		}
	}
}
