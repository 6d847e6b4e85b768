/*
 * Forwards the play-management view's local events to the context-wide dispatcher. When the view
 * reports that updates have stopped, this raises game over. When the view reports a result, that
 * result is passed on as the result-scene event. Listeners are added on register and removed on
 * remove, which also clears the view's collected items.
 */
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root {
	/// <summary>
	/// クラス：プレイマネージメディエータ
	/// </summary>
	public class PlayMangeMediator : EventMediator {
		[Inject] public PlayMangeView view { get; set; }

		/// <summary>
		/// コンストラクター
		/// </summary>
		public PlayMangeMediator() {
		}
		/// <summary>
		/// オーバライド関数：Unity start関数後
		/// </summary>
		public override void OnRegister() {
			view.dispatcher.AddListener(PlayEvent.UpdateStop,OnUpdateStop);
			view.dispatcher.AddListener(PlayEvent.PlayResult,OnPlayResult);
		}
		/// <summary>
		/// オーバライド関数：UnityのDestory関数
		/// </summary>
		public override void OnRemove() {
			view.dispatcher.RemoveListener(PlayEvent.UpdateStop,OnUpdateStop);
			view.dispatcher.RemoveListener(PlayEvent.PlayResult,OnPlayResult);
			view.unInit();
		}
		/// <summary>
		/// 関数：パラメーター変更通知停止
		/// </summary>
		private void OnUpdateStop() {
			dispatcher.Dispatch(GameEvent.GAME_OVER);
		}
		/// <summary>
		/// 関数：実行結果
		/// </summary>
		private void OnPlayResult(IEvent resModle) {
			// The whole IEvent received from the view is forwarded as the payload, not only its
			// data object.
			dispatcher.Dispatch(PlaySceneEvent.PlayResultScene, resModle);
		}
	}
}
