/*
 * Loads the library asset bundle from cache and opens the library view once the bundle server
 * answers. Success unregisters the listeners, dispatches GarageLibraryView and releases the
 * command. Failure unregisters the listeners and loads the title scene.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.api;
using BrateRel.vt.root;
using UnityEngine;
using LitJson;
using strange.extensions.command.impl;

namespace BrateRel.vt.root
{
    public class GarageLibraryCommand : EventBaseCommand
    {
        [Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        public override void Execute()
        {
            Retain();
            // Registered before the load starts, so a reply raised during AssertBundleHomeSprite
            // still reaches these handlers.
            AssetGachaAndInboxLinsener(true, AssetLibBundleSuccess, AssetLibBundleFaild);
            AssetBundleModle bundle = new AssetHomeBundle().HomeAssetLoadLibFromCache();
            bundleserver.AssertBundleHomeSprite(bundle);
        }

        private void AssetLibBundleSuccess(IEvent evt)
        {
            // Removing both listeners first keeps a later bundle event from calling back into this
            // command.
            AssetGachaAndInboxLinsener(false, AssetLibBundleSuccess, AssetLibBundleFaild);
            service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageLibraryView);
            Release();
        }

        private void AssetLibBundleFaild(IEvent evt)
        {
            AssetGachaAndInboxLinsener(false, AssetLibBundleSuccess, AssetLibBundleFaild);
            dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
        }
    }

}
