/*
 * In Awake the root creates the car context and keeps it both as the view's context and in a
 * field. OnDestroy uses that field to unbind it and request unloading of unused assets before the
 * base teardown.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace BrateRel.vt.root
{
	public class CarRoot : ContextView
	{
		private CarContext carContext;

		public CarRoot()
		{
		}

		void Awake()
		{
			context = carContext = new CarContext(this);
		}

		/// <summary>
		/// Raises the destroy event.
		/// </summary>
		protected override void OnDestroy()
		{
			if (carContext != null)
			{
				carContext.unbind();

				AssetBundleManager.SetUnloadUnusedAssets();
			}
			base.OnDestroy();
		}
	}
}
