using strange.extensions.context.impl;

namespace BrateRel.vt.root
{
	/// <summary>
	/// Scene entry that builds the gacha context and tears it down when destroyed.
	/// </summary>
	public class GachaRoot : ContextView
	{
		private GachaContext gachaContext;

		private void Awake()
		{
			// Assigned both to the ContextView's context and to a typed field, so OnDestroy can
			// reach unbind.
			context = (gachaContext = new GachaContext(this));
		}

		/// <summary>
		/// Unbinds the context, then lets ContextView.OnDestroy remove it.
		/// </summary>
		protected override void OnDestroy()
		{
			if (gachaContext != null)
			{
				gachaContext.unbind();
				// Asks for unused assets to be unloaded only after the bindings are released.
				AssetBundleManager.SetUnloadUnusedAssets();
			}
			base.OnDestroy();
		}
	}
}
