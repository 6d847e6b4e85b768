/*
 * Declares asset-bundle download operations next to a settable event dispatcher: three take no
 * arguments and two take an AssetBundleModle.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
	public interface IBundleService
	{
		IEventDispatcher dispatcher {get;set;}
		void AssetsBundleAllDownload ();
		void AssetsBundleUserDownload ();
		void AssetsBundlePlayDownload ();
	    void AssertBundleHomeSprite(AssetBundleModle assert);
	    void AssetsInbxoAndGachaDownload(AssetBundleModle assert);
	}
}
