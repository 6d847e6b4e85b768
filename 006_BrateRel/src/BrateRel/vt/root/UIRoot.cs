using UnityEngine;
using UnityEngine.SceneManagement;

using strange.extensions.context.impl;
namespace BrateRel.vt.root {
	/// <summary>
	/// クラス: UIルート
	/// </summary>
	public class UIRoot : ContextView {
		private UIContext uicontext;
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public UIRoot():base() {
		}
		/// <summary>
		/// リセット関数
		/// </summary>
		void Awake() {
			// The same context is kept in a typed field so OnDestroy can call ContextUnbind on it.
			context = uicontext = new UIContext(this);
		}
		/// <summary>
		/// オーバライド関数： UnityオブジェクトのOnDestroyフック関数
		/// </summary>
		protected override void OnDestroy() {
			// Unbinding and asset unloading run only if Awake created the context.
			if (uicontext != null) {
				uicontext.ContextUnbind();
				AssetBundleManager.SetUnloadUnusedAssets();
			}
			base.OnDestroy();
		}
	}
}
