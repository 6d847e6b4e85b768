/*
 * Fetches all ranking lists with a parameterless "getRanking" request and parses them into
 * AllRankingInfo. It loads the referenced sprites through the bundle server, then dispatches the
 * result on the ranking service once the bundles succeed. Execute proceeds only if the activity
 * indicator starts, and retains the command until a terminal handler releases it. A data failure
 * with code -1 resends the same request; any other code returns to the title scene.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using LitJson;

namespace BrateRel.vt.root
{
	public class GetRankingCommand : EventBaseCommand
	{
		private KeyValuePair<string, string>[] parameters;
		private AllRankingInfo allRankingInfo;

		/// <summary>
		/// You should use the annotation CONTEXT_VIEW to inject your context view into
		/// commands that require access to it. Here, that view is the one used to
		/// bootstrap Strange.
		/// </summary>
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView {
			get; set;
		}

		[Inject]
		public IHomeRankingService service {
			get;
			set;
		}

		public override void Execute ()
		{
			if (NavigationDialogUtils.StartActiveIndicator(RootManageSingleton.Instance().GetComponent<MonoBehaviour>())) {
				Retain ();
				// Uses the Get listener pair, matching OnGetTableValues, where the inbox command
				// uses the Set pair with OnSetTableValues.
				GetDataLinsener (true, SetGetRankingInboxSuccess, SetGetRankingInboxFaild);
				dataServer.OnGetTableValues ("getRanking");
			}
		}

		private void SetGetRankingInboxSuccess (IEvent evt)
		{
			GetDataLinsener (false, SetGetRankingInboxSuccess, SetGetRankingInboxFaild);
			AssetGachaAndInboxLinsener (true, AssetRankingBundleSuccess, AssetRankingBundleFaild);
			if (GamePlayDebug.isHomeFromLocalJson) {
				TextAsset textResult = (TextAsset)Resources.Load("ranking/getRankingData");
				allRankingInfo = JsonMapper.ToObject<AllRankingInfo>(textResult.text);
			} else {
				allRankingInfo = JsonMapper.ToObject<AllRankingInfo> (evt.data.ToString ());
			}
			Debug.Log ("SetGetRankingInboxSuccess ");
			// The bundle model is built from allRankingInfo, the same object
			// AssetRankingBundleSuccess later dispatches, so it is stored on the command.
			AssetBundleModle modle = new AssetHomeBundle ().HomeAssetLoadRankFromCache (allRankingInfo);
			bundleserver.AssertBundleHomeSprite (modle);
		}

		private void SetGetRankingInboxFaild (IEvent evt)
		{
			int eve = (int)evt.data;
			// On retry the get listeners stay attached, so the retried request's result is handled.
			if (eve == -1) {
				dataServer.OnGetTableValues ("getRanking");
				return;
			} else {
				GetDataLinsener (false, SetGetRankingInboxSuccess, SetGetRankingInboxFaild);
				dispatcher.Dispatch (SceneLoadEvent.LoadTitleScene);
				NavigationDialogUtils.StopActiveIndicator ();
			}
			Release ();
		}

		private void AssetRankingBundleSuccess (IEvent evt)
		{
			AssetGachaAndInboxLinsener (false, AssetRankingBundleSuccess, AssetRankingBundleFaild);
			Debug.Log ("AssetGetInboxBundleSuccess ");
			// The indicator is stopped before dispatch, so views receiving the ranking data find
			// it already hidden.
			NavigationDialogUtils.StopActiveIndicator ();
			service.dispatcher.Dispatch (HomeRankingEvent.HomeRanking,allRankingInfo);
			Release ();
		}

		private void AssetRankingBundleFaild (IEvent evt)
		{
			AssetGachaAndInboxLinsener (false, AssetRankingBundleSuccess, AssetRankingBundleFaild);
			dispatcher.Dispatch (SceneLoadEvent.LoadTitleScene);
		}

	}
}
