/*
 * Requests the present list for one inbox page and parses it into InboxPresentInfo. It then loads
 * the sprite bundles that data refers to, and only after that hands the data to the inbox
 * service's dispatcher. Execute retains the command and sends the request. The data success
 * handler swaps the data listeners for bundle listeners, so the final step runs in the bundle
 * callbacks. The page id comes from the shared presentComParams, which Execute resets right after
 * sending. With isHomeFromLocalJson set, a bundled text resource replaces the response body, but
 * the request still goes out.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using LitJson;

namespace BrateRel.vt.root
{
	public class GetInboxCommand : EventBaseCommand
	{
		private KeyValuePair<string, string>[] parameters;
		private InboxPresentInfo presentInfo;

		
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
		public IHomeInboxService service {
			get;
			set;
		}

		public override void Execute ()
		{
			if (NavigationDialogUtils.StartActiveIndicator(RootManageSingleton.Instance().GetComponent<MonoBehaviour>())) {
				Retain ();
				SetDataLinsener (true, SetGetInboxSuccess, SetGetInboxFaild);
				parameters=new KeyValuePair<string, string>[1];
				// targetPageId must be read here, before the Reset call below clears the shared
				// params.
				parameters[0] = new KeyValuePair<string, string> ("pageId", HomeManageSingleton.Instance().presentComParams.targetPageId.ToString());
				dataServer.OnSetTableValues ("getPagePresentList", parameters); 
				HomeManageSingleton.Instance().presentComParams.Reset();
			}
		}

		private void SetGetInboxSuccess (IEvent evt)
		{
			SetDataLinsener (false, SetGetInboxSuccess, SetGetInboxFaild);
			// Bundle listeners are attached before the bundle load starts, so its result cannot
			// arrive unhandled.
			AssetGachaAndInboxLinsener (true, AssetGetInboxBundleSuccess, AssetGetInboxBundleFaild);

			if(GamePlayDebug.isHomeFromLocalJson)
			{
				TextAsset textResult = (TextAsset)Resources.Load("inbox/getpresentinbox");
				presentInfo = JsonMapper.ToObject<InboxPresentInfo>(textResult.text);
			}
			else
			{
				presentInfo = JsonMapper.ToObject<InboxPresentInfo> (evt.data.ToString ());

			}

			// presentInfo is kept on the command because the bundle success handler, not this
			// method, dispatches it.
			AssetBundleModle modle = new AssetHomeBundle().HomeAssetLoadInboxFromCache(presentInfo);
			bundleserver.AssertBundleHomeSprite (modle);
		}

		private void SetGetInboxFaild (IEvent evt)
		{
			SetDataLinsener (false, SetGetInboxSuccess, SetGetInboxFaild);
			int eve = (int)evt.data;
			// Any code other than -1 returns to the title scene; -1 opens the tutorial view
			// instead.
			if (eve != -1) {
				dispatcher.Dispatch (SceneLoadEvent.LoadTitleScene);
			}else{
				TutorialModelView.TutorialView("HomeViewToInbox");
			}
			HomeBaseView.DbRequestIng = false;
			NavigationDialogUtils.StopActiveIndicator ();
			Release ();
		}

		private void AssetGetInboxBundleSuccess (IEvent evt)
		{
			AssetGachaAndInboxLinsener (false, AssetGetInboxBundleSuccess, AssetGetInboxBundleFaild);

			// The parsed page reaches listeners only here, after its sprites have loaded.
			service.dispatcher.Dispatch (HomeInboxEvent.GetPresentInbox, presentInfo);
			HomeBaseView.DbRequestIng = false;
			NavigationDialogUtils.StopActiveIndicator ();
			Release ();
		}

		private void AssetGetInboxBundleFaild (IEvent evt)
		{
			AssetGachaAndInboxLinsener (false, AssetGetInboxBundleSuccess, AssetGetInboxBundleFaild);
			dispatcher.Dispatch (SceneLoadEvent.LoadTitleScene);
			HomeBaseView.DbRequestIng = false;
			NavigationDialogUtils.StopActiveIndicator ();
		}


	}
}
