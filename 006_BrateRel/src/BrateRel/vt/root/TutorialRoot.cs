/*
 * Root view that builds the tutorial context on Awake and survives scene loads; on destroy it
 * unbinds and removes the context, then asks for unused assets to unload.
 */
using UnityEngine;
using strange.extensions.context.impl;

namespace BrateRel.vt.root {
	public class TutorialRoot : ContextView {
		private	TutorialContext	tutorialContext;

		public TutorialRoot () {
		}

		void Awake () {
			DontDestroyOnLoad (this.transform.gameObject);
			context = tutorialContext = new TutorialContext (this);
		}

		protected override void OnDestroy () {
			if (tutorialContext != null) {
				tutorialContext.contextUnbind ();
				tutorialContext.RemoveContext (tutorialContext);
				AssetBundleManager.SetUnloadUnusedAssets ();
			}
		}

	}
}
