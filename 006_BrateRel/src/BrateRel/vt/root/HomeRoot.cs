/*
 * Unity ContextView that owns the home scene's HomeContext. Awake creates the context and stores
 * it in both the base context field and a typed field. OnDestroy unbinds the context's mappings,
 * removes it from the context hierarchy and then asks the asset-bundle manager to unload unused
 * assets.
 */
using System.Diagnostics;
using System.Security.Cryptography;
using UnityEngine;
using Debug = UnityEngine.Debug;
using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace BrateRel.vt.root
{
    public class HomeRoot : ContextView
    {
        HomeContext homeContext;

        public HomeRoot ()
        {
        }
        void Awake ()
        {
            context = homeContext = new HomeContext (this);
        }
        protected override void OnDestroy ()
        {
            // The typed field is only set in Awake, so teardown is skipped if Awake never ran.
            if (homeContext != null)
            {
                homeContext.ContextUnbind ();
                homeContext.OnRemove();
                homeContext.RemoveCrossContext (homeContext);
                homeContext.RemoveContext (homeContext);
                AssetBundleManager.SetUnloadUnusedAssets ();
            }
        }
    }
}
