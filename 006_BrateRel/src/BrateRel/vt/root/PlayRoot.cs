/*
 * Unity entry object of the play scene: Awake creates the PlayContext, and OnDestroy unbinds it,
 * removes it from the context system and unloads unused assets.
 */
namespace BrateRel.vt.root
{
	using strange.extensions.context.impl;
	using UnityEngine;
	using UnityEngine.UI;

	public class PlayRoot : ContextView
	{
		private PlayContext playContext;

		public PlayRoot()
		{
		}

        private void Awake()
		{
			
			// The typed field keeps the PlayContext-only unbind method reachable from OnDestroy.
			context = playContext = new PlayContext(this);

		}

		protected override void OnDestroy()
		{
            
            if (playContext != null) {
				playContext.unbind ();

				playContext.OnRemove ();
				playContext.RemoveCrossContext (playContext);
				playContext.RemoveContext (playContext);

                AssetBundleManager.SetUnloadUnusedAssets ();

            }

		}
	}
}
