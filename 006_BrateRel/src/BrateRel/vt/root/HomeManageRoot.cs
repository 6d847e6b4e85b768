/*
 * Root component of the home scene. Awake creates the home context, and destruction unbinds that
 * context's events and asks the asset bundle manager to unload unused assets before the base
 * teardown runs.
 */
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
namespace BrateRel.vt.root
{
	/// <summary>
	/// ホーム画面画面
	/// </summary>
	public class HomeManageRoot : ContextView
	{
		/// <summary>
		/// Typed copy of the context, needed because contextUnbind is not part of the base context
		/// field's type.
		/// </summary>
		private HomeManageContext homeManageContext;
		
		public HomeManageRoot() : base()
		{
			
		}
		
		private void Awake()
		{
			this.context = homeManageContext = new HomeManageContext (this);
		}
		
		// このシーンに作ったらContextをGameObjectを破壊したらCotextのOnDestroyを行います
		protected override void OnDestroy()
		{
			if(homeManageContext != null)
			{
				homeManageContext.contextUnbind();
				AssetBundleManager.SetUnloadUnusedAssets();
			}
			base.OnDestroy();
		}
	}
}
