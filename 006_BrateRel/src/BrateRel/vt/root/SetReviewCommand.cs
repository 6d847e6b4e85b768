using System.Collections.Generic;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
	/// <summary>
	/// Sends the review flag taken from the event data. Success and failure both just close the
	/// indicator and release.
	/// </summary>
	public class SetReviewCommand : EventBaseCommand
	{
		private KeyValuePair<string, string>[] parameters;

		/// <summary>
		/// You should use the annotation CONTEXT_VIEW to inject your context view into
		/// commands that require access to it. Here, that view is the one used to
		/// bootstrap Strange.
		/// </summary>
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView {
			get; set;
		}

		public override void Execute ()
		{
			if (NavigationDialogUtils.StartActiveIndicator(RootManageSingleton.Instance().GetComponent<MonoBehaviour>())) {
				Retain ();
				parameters=new KeyValuePair<string, string>[1];
				// The event data is sent as its ToString form, so the caller decides the flag's
				// format.
				parameters [0] = new KeyValuePair<string, string> ("reviewFlag", evt.data.ToString ());
				SetDataLinsener (true, SetReviewFlagSuccess, SetReviewFlagFaild);
				dataServer.OnSetTableValues ("review", parameters);
			}
		}

		private void SetReviewFlagSuccess (IEvent evt)
		{
			NavigationDialogUtils.StopActiveIndicator ();
			SetDataLinsener (false, SetReviewFlagSuccess, SetReviewFlagFaild);
			Release ();
		}

		private void SetReviewFlagFaild (IEvent evt)
		{
			NavigationDialogUtils.StopActiveIndicator ();
			SetDataLinsener (false, SetReviewFlagSuccess, SetReviewFlagFaild);
			Release ();
		}

	}

}
