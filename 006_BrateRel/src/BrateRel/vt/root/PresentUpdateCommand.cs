/*
 * Claims inbox presents. It reads the selected ids and page from the shared presentComParams and
 * sends a "presentsReceive" request. It then downloads the asset bundles the service derives from
 * the response, and dispatches PresentUpdate with the parsed model. The command is retained from
 * Execute until a terminal handler releases it. A data failure stops the indicator and clears
 * DbRequestIng, and returns to the title scene unless the code is -1. The success handler stores
 * presentUpdateModel on the command because the bundle success handler dispatches it later.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using LitJson;

namespace BrateRel.vt.root
{
	public class PresentUpdateCommand : EventBaseCommand
	{
		public PresentUpdateModel presentUpdateModel;
		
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
			if (NavigationDialogUtils.StartActiveIndicator (contextView.GetComponent<MonoBehaviour> ())) {
				Retain ();
				SetDataLinsener (true, SetPresentUpdateSuccess, SetPresentUpdateFaild);
				// The request always carries eleven entries: pageId, then ten presentIds slots,
				// whatever the number of selected ids.
				KeyValuePair<string, string>[] parameters = new KeyValuePair<string, string>[11];
				PresentUpdateParams puparams=HomeManageSingleton.Instance().presentComParams;

				// With an empty selection no request is sent.
				if(puparams.uuidArray.Count>0)
				{
					// One selected id fills slot 1 and the other nine presentIds slots get empty
					// strings. For example, ids [a] give pageId, a, "", "", and so on.
					if(puparams.uuidArray.Count==1)
					{
						parameters [0] = new KeyValuePair<string, string> ("pageId", puparams.targetPageId.ToString ());
						parameters [1] = new KeyValuePair<string, string> ("presentIds", puparams.uuidArray[0]);
						parameters [2] = new KeyValuePair<string, string> ("presentIds", string.Empty);
						parameters [3] = new KeyValuePair<string, string> ("presentIds", string.Empty);
						parameters [4] = new KeyValuePair<string, string> ("presentIds", string.Empty);
						parameters [5] = new KeyValuePair<string, string> ("presentIds", string.Empty);
						parameters [6] = new KeyValuePair<string, string> ("presentIds", string.Empty);
						parameters [7] = new KeyValuePair<string, string> ("presentIds", string.Empty);
						parameters [8] = new KeyValuePair<string, string> ("presentIds", string.Empty);
						parameters [9] = new KeyValuePair<string, string> ("presentIds", string.Empty);
						parameters [10] = new KeyValuePair<string, string> ("presentIds", string.Empty);
					}else if(puparams.uuidArray.Count>1)
					{
						parameters [0] = new KeyValuePair<string, string> ("pageId", puparams.targetPageId.ToString ());
						parameters [1] = new KeyValuePair<string, string> ("presentIds", puparams.uuidArray[0]);
						parameters [2] = new KeyValuePair<string, string> ("presentIds", puparams.uuidArray[1]);
						parameters [3] = new KeyValuePair<string, string> ("presentIds", puparams.uuidArray[2]);
						parameters [4] = new KeyValuePair<string, string> ("presentIds", puparams.uuidArray[3]);
						parameters [5] = new KeyValuePair<string, string> ("presentIds", puparams.uuidArray[4]);
						parameters [6] = new KeyValuePair<string, string> ("presentIds", puparams.uuidArray[5]);
						parameters [7] = new KeyValuePair<string, string> ("presentIds", puparams.uuidArray[6]);
						parameters [8] = new KeyValuePair<string, string> ("presentIds", puparams.uuidArray[7]);
						parameters [9] = new KeyValuePair<string, string> ("presentIds", puparams.uuidArray[8]);
						parameters [10] = new KeyValuePair<string, string> ("presentIds", puparams.uuidArray[9]);
					}
					dataServer.OnSetTableValues ("presentsReceive", parameters); 
				}
			}
		}

		private void SetPresentUpdateSuccess (IEvent evt)
		{
			SetDataLinsener (false, SetPresentUpdateSuccess, SetPresentUpdateFaild);
			AssetGachaAndInboxLinsener (true, AssetInboxBundleSuccess, AssetInboxBundleBundleFaild);
			presentUpdateModel = JsonMapper.ToObject<PresentUpdateModel> (evt.data.ToString ());
			// The service turns the claim result into the bundle model; this handler only starts
			// the download, and the bundle callbacks finish the command.
			AssetBundleModle assetModle = service.GetPresentResult (presentUpdateModel);
			bundleserver.AssetsInbxoAndGachaDownload (assetModle);
		}

		private void SetPresentUpdateFaild (IEvent evt)
		{
			NavigationDialogUtils.StopActiveIndicator ();
			SetDataLinsener (false, SetPresentUpdateSuccess, SetPresentUpdateFaild);
			HomeBaseView.DbRequestIng = false;
			int eve = (int)evt.data;
			// Code -1 skips the scene change, but the command is still released below.
			if (eve != -1) {
				dispatcher.Dispatch (SceneLoadEvent.LoadTitleScene);
			}
			Release ();
		}

		private void AssetInboxBundleSuccess (IEvent evt)
		{
			AssetGachaAndInboxLinsener (false, AssetInboxBundleSuccess, AssetInboxBundleBundleFaild);
			Debug.Log ("AssetInboxBundleSuccess ");
			NavigationDialogUtils.StopActiveIndicator ();
			HomeBaseView.DbRequestIng = false;
            
			// DbRequestIng is cleared and the indicator stopped before listeners get the updated
			// presents.
			service.dispatcher.Dispatch (HomeInboxEvent.PresentUpdate, presentUpdateModel);

			Release ();
		}

		private void AssetInboxBundleBundleFaild (IEvent evt)
		{
			AssetGachaAndInboxLinsener (false, AssetInboxBundleSuccess, AssetInboxBundleBundleFaild);
			dispatcher.Dispatch (SceneLoadEvent.LoadTitleScene);
		}
	}
}
