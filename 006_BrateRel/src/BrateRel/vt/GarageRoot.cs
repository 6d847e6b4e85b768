/*
 * Hosts the garage's Strange context on a scene object. Awake creates the context and stores it
 * both as this view's context and in a private field. OnDestroy uses that field to unbind and
 * remove the context, then asks AssetBundleManager to unload unused assets.
 */
using UnityEngine;
using strange.extensions.context.impl;

namespace BrateRel.vt
{
    namespace root
    {
        public class GarageRoot : ContextView
        {
            private GarageContext garageContext;

            public GarageRoot()
            {

            }

            private void Awake()
            {
                context = garageContext = new GarageContext(this);
            }

            // Remove Strange Context when destroyed
            protected override void OnDestroy()
            {
                // Null when Awake never ran, in which case no teardown or asset unloading happens.
                if (garageContext != null)
                {
                    garageContext.unbind();
                    garageContext.OnRemove();
                    garageContext.RemoveContext(garageContext);
                    AssetBundleManager.SetUnloadUnusedAssets();
                }
            }
        }

    }
}
