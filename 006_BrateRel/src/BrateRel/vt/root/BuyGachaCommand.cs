/*
 * Sends a gacha purchase request built from the shared GachaUpdateModel. When the request
 * succeeds, it records the result, queues asset bundles for the drawn items and then passes the
 * result on. Execute goes ahead only if StartActiveIndicator returns true. It retains the command
 * so the asynchronous callbacks can run, registers the data success and failure listeners, and
 * sends "type", "count" and "content" under the "gatcha" table. On success, the data listeners are
 * swapped for asset bundle listeners. The command is released, and GachaBaseView.buyComitting
 * cleared, once the bundles arrive or the request fails.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.context.impl;
using LitJson;

namespace BrateRel.vt.root
{
	public class BuyGachaCommand : EventBaseCommand
	{
		/// <summary>
		/// Holds the parsed result between GachaResultSuccess, which fills it, and
		/// AssetGachaBundleSuccess, which dispatches it.
		/// </summary>
		public GachaResultModel gachaResModel;
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		[Inject]
		public IGachaService gachaService { get; set; }

		public override void Execute ()
		{
			if (NavigationDialogUtils.StartActiveIndicator (contextView.GetComponent<MonoBehaviour> ())) {
				// Keeps the command alive after Execute returns. GachaResultFaild and
				// AssetGachaBundleSuccess each call Release to end it.
				Retain ();
				SetDataLinsener (true, GachaResultSuccess, GachaResultFaild);
				GachaUpdateModel updateModel = HomeManageSingleton.Instance ().gachaUpdateModel;
				string delicateKey = string.Empty;
				// Machine patterns, whether once or continuity and first-time or not, send
				// "machine", and the four parts patterns send "parts". Any other pattern sends an
				// empty content value.
				switch (updateModel.delicateType) {
				case DelicatePattern.MachineOnceFirst:
				case DelicatePattern.MachineOnce:
				case DelicatePattern.MachineContinuityFirst:
				case DelicatePattern.MachineContinuity:
					delicateKey = "machine";
					break;
				case DelicatePattern.PartsOnceFirst:
				case DelicatePattern.PartsOnce:
				case DelicatePattern.PartsContinuityFirst:
				case DelicatePattern.PartsContinuity:
					delicateKey = "parts";
					break;
				default:
					delicateKey = string.Empty;
					break;
				}
				var vars = new KeyValuePair<string ,string>[ 3 ];

				// dataserver
				vars [ 0 ]=new KeyValuePair<string, string>("type", ((int)updateModel.gachaType).ToString());
				vars [ 1 ]=new KeyValuePair<string, string>("count", updateModel.gachaCount.ToString());
				vars [ 2 ]=new KeyValuePair<string, string>("content", delicateKey);
				dataServer.OnSetTableValues ("gatcha", vars);
			}
		}

		public void GachaResultSuccess (IEvent evt)
		{
			// The data listeners are removed first, so only this request's reply reaches this
			// handler.
			SetDataLinsener (false, GachaResultSuccess, GachaResultFaild);
			AssetGachaAndInboxLinsener (true, AssetGachaBundleSuccess, AssetGachaBundleFaild);
			// The reply payload is read as JSON text through ToString and mapped onto
			// GachaResultModel.
			gachaResModel = JsonMapper.ToObject<GachaResultModel> (evt.data.ToString ());
			HomeManageSingleton.Instance().homeManageModel.profileInfo.missionFinishCount = gachaResModel.missionFinishCount;
			// Merges the drawn items into the cached home model and gets back the list of bundles
			// that need downloading.
			AssetBundleModle bundleModel = gachaService.getGachaResult (gachaResModel);
			bundleserver.AssetsInbxoAndGachaDownload (bundleModel);
		}

		public void GachaResultFaild (IEvent evt)
		{
			NavigationDialogUtils.StopActiveIndicator();
			SetDataLinsener (false, GachaResultSuccess, GachaResultFaild);
			GachaBaseView.buyComitting = false;
			// evt.data must be a boxed int here, or the cast throws. A code of -1 reopens the
			// "GachaViewBegin" tutorial view, and any other code returns to the title scene.
			int codeValue=(int)evt.data;
			if(codeValue!=-1){
				dispatcher.Dispatch (SceneLoadEvent.LoadTitleScene);
			}else {
				TutorialModelView.TutorialView ("GachaViewBegin");
			}
			Release ();
		}

		private void AssetGachaBundleSuccess (IEvent evt)
		{
			AssetGachaAndInboxLinsener (false, AssetGachaBundleSuccess, AssetGachaBundleFaild);
			NavigationDialogUtils.StopActiveIndicator();
			GachaBaseView.buyComitting = false;
			// Sends the stored result on the gacha service's dispatcher rather than the command's
			// own.
			gachaService.dispatcher.Dispatch (HomeServiceMediaEvent.GachaResult, gachaResModel);
			Release ();
		}

		private void AssetGachaBundleFaild (IEvent evt)
		{
			AssetGachaAndInboxLinsener (false, AssetGachaBundleSuccess, AssetGachaBundleFaild);
			// If the bundle download fails, the game goes back to the title scene.
			dispatcher.Dispatch (SceneLoadEvent.LoadTitleScene);
		}
	}
}
