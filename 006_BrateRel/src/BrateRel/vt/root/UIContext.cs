/*
 * Sets up the UI context's bindings. UIView is paired with UIMediator, and UIStartCommand runs on
 * context start. ContextUnbind removes both bindings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using strange.framework.api;
using strange.extensions.context.impl;
using strange.extensions.context.api;
namespace BrateRel.vt.root {
	/// <summary>
	/// クラス：UIコンテクスト
	/// </summary>
	public class UIContext : MVCSContext {
		/// <summary>
		/// コンストラクター
		/// </summary>
		public UIContext(MonoBehaviour view):base(view) {
		}
		/// <summary>
		/// コンストラクター
		/// </summary>
		public UIContext(MonoBehaviour view, ContextStartupFlags flags):base(view, flags) {
		}
		/// <summary>
		/// オーバライド関数：コマンドとシーンのマッピングを登録
		/// </summary>
		protected override void mapBindings() {
			mediationBinder.Bind<UIView>().To<UIMediator>();
			// Once() drops the command binding after the first START, so the start command cannot
			// run a second time.
			commandBinder.Bind(ContextEvent.START).To<UIStartCommand>().Once();
		}
		/// <summary>
		/// 場面バインドからイベントのバインドを解除します。
		/// </summary>
		public void ContextUnbind() {
			// The existing binding is fetched and passed back to Unbind, which detaches the
			// mediator pairing.
			mediationBinder.Unbind<UIView>(mediationBinder.GetBinding<UIView>() );
			commandBinder.Unbind(ContextEvent.START);
		}
	}
}
