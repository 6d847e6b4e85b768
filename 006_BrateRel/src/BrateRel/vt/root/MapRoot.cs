/*
 * Scene entry point. It creates the MapContext in Awake, and on destroy it removes the context's
 * bindings and asks AssetBundleManager to unload unused assets before base cleanup.
 */
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.api;

namespace BrateRel.vt.root
{
	/// <summary>
    /// マップルートクラス
    /// </summary>
	public class MapRoot : ContextView {
		private MapContext mapContext;

        /// <summary>
        /// 生成時
        /// </summary>
		void Awake () {
			context = mapContext = new MapContext(this);
		}

        /// <summary>
        /// 破棄時
        /// </summary>
        protected override void OnDestroy()
        {
            // The guard skips unbinding when Awake never created a context.
            if(mapContext != null)
            {
                mapContext.unbind();
                AssetBundleManager.SetUnloadUnusedAssets();
            }
            base.OnDestroy();
        }
	}
}
