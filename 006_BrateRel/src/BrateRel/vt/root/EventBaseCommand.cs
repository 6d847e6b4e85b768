/*
 * Base class for event-driven commands. It receives the context's root GameObject and the bundle
 * and data services by injection, and gives subclasses paired subscribe/unsubscribe helpers. Each
 * helper takes a flag and two callbacks. With true, it attaches the success callback to a success
 * event and the failure callback to the matching failure event on one service's dispatcher; with
 * false, it detaches that same pair. A subclass calls a helper with true before starting a request
 * on that service, and with false once either callback has fired.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.context.api;

namespace BrateRel.vt.root
{
    public class EventBaseCommand:EventCommand
    {
        /// <summary>
        /// The root GameObject of the Strange context, injected under the context-view key instead
        /// of by type.
        /// </summary>
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView{ get; set; }

        /// <summary>
        /// Its dispatcher is the one the three asset helpers below listen on.
        /// </summary>
        [Inject]
        public IBundleService bundleserver{ get; set; }

        /// <summary>
        /// Its dispatcher is the one the register, set-data and get-data helpers listen on.
        /// </summary>
        [Inject]
        public IDataMainService dataServer{ get; set; }


        /// <summary>
        /// Success and failure are always added or removed as a pair, so a caller hears whichever
        /// outcome arrives. Removal matches by callback, so pass the same methods used when adding.
        /// </summary>
        protected void RegisterClientLinsener (bool value, EventCallback callbackSuccess, EventCallback callbackFaild)
        {
            if (value) {
                dataServer.dispatcher.AddListener (DataLoadEvent.RegisterUserSuccess, callbackSuccess);
                dataServer.dispatcher.AddListener (DataLoadEvent.RegisterUserFaild, callbackFaild);
            } else {
                dataServer.dispatcher.RemoveListener (DataLoadEvent.RegisterUserSuccess, callbackSuccess);
                dataServer.dispatcher.RemoveListener (DataLoadEvent.RegisterUserFaild, callbackFaild);
            }
        }

        /// <summary>
        /// The same pairing, for the set-data result events on the data service.
        /// </summary>
        protected void SetDataLinsener (bool value, EventCallback callbackSuccess, EventCallback callbackFaild)
        {
            if (value) {
                dataServer.dispatcher.AddListener (DataLoadEvent.SetDateResultSuccess, callbackSuccess);
                dataServer.dispatcher.AddListener (DataLoadEvent.SetDateResultFaild, callbackFaild);
            } else {
                dataServer.dispatcher.RemoveListener (DataLoadEvent.SetDateResultSuccess, callbackSuccess);
                dataServer.dispatcher.RemoveListener (DataLoadEvent.SetDateResultFaild, callbackFaild);
            }
        }

        /// <summary>
        /// The same pairing, for the get-data result events on the data service.
        /// </summary>
        protected void GetDataLinsener (bool value, EventCallback callbackSuccess, EventCallback callbackFaild)
        {
            if (value) {
                dataServer.dispatcher.AddListener (DataLoadEvent.GetDateResultSuccess, callbackSuccess);
                dataServer.dispatcher.AddListener (DataLoadEvent.GetDateResultFaild, callbackFaild);
            } else {
                dataServer.dispatcher.RemoveListener (DataLoadEvent.GetDateResultSuccess, callbackSuccess);
                dataServer.dispatcher.RemoveListener (DataLoadEvent.GetDateResultFaild, callbackFaild);
            }
        }

        /// <summary>
        /// The same pairing, but on the bundle service's dispatcher, for the asset bundle result
        /// events.
        /// </summary>
        protected void AssetBundleLinsener (bool value, EventCallback callbackSuccess, EventCallback callbackFaild)
        {
            if (value) {
                bundleserver.dispatcher.AddListener (AssetBundleEvent.GetAssetBundleSuccess, callbackSuccess);
                bundleserver.dispatcher.AddListener (AssetBundleEvent.GetAssetBundleFaild, callbackFaild);
            } else {
                bundleserver.dispatcher.RemoveListener (AssetBundleEvent.GetAssetBundleSuccess, callbackSuccess);
                bundleserver.dispatcher.RemoveListener (AssetBundleEvent.GetAssetBundleFaild, callbackFaild);
            }
        }

        /// <summary>
        /// The same pairing on the bundle service, for the gacha-and-inbox result events.
        /// </summary>
        protected void AssetGachaAndInboxLinsener (bool value, EventCallback callbackSuccess, EventCallback callbackFaild)
        {
            if (value) {
                bundleserver.dispatcher.AddListener (AssetBundleEvent.GetGachaAndInboxSuccess, callbackSuccess);
                bundleserver.dispatcher.AddListener (AssetBundleEvent.GetGachaAndInboxFaild, callbackFaild);
            } else {
                bundleserver.dispatcher.RemoveListener (AssetBundleEvent.GetGachaAndInboxSuccess, callbackSuccess);
                bundleserver.dispatcher.RemoveListener (AssetBundleEvent.GetGachaAndInboxFaild, callbackFaild);
            }
        }

        /// <summary>
        /// Despite its name, this subscribes to the asset map result events on the bundle service.
        /// </summary>
        protected void AssetPlayBundleLinsener (bool value, EventCallback callbackSuccess, EventCallback callbackFaild)
        {
            if (value) {
                bundleserver.dispatcher.AddListener (AssetBundleEvent.GetAssetMapSuccess, callbackSuccess);
                bundleserver.dispatcher.AddListener (AssetBundleEvent.GetAssetMapFaild, callbackFaild);
            } else {
                bundleserver.dispatcher.RemoveListener (AssetBundleEvent.GetAssetMapSuccess, callbackSuccess);
                bundleserver.dispatcher.RemoveListener (AssetBundleEvent.GetAssetMapFaild, callbackFaild);
            }
        }
    }
}
