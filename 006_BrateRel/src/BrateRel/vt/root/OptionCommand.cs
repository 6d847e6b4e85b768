using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using Ralbenor;

namespace BrateRel.vt.root
{
	/// <summary>
	/// Opens the account link flow when the player is not logged in, otherwise shows the dashboard.
	/// </summary>
	public class OptionCommand : EventBaseCommand
	{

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
			Retain ();
			RegisterClientLinsener (true, OnLinkToRalbenorSuccess, OnLinkToRalbenorFailed);
			if (HomeManageSingleton.Instance ().homeManageModel.ralbenorLoginInfo.loginStatus == (int)RalbenorLoginStatus.NoLogin) {
				dataServer.OnUserRegist((int)RalbenorSignUpType.OptionForLink);
			} else {
				RalbenorPlugin.ShowDashBoard();
			}
			// Release runs right after the request is sent. The link callbacks therefore fire
			// after the command has been released.
			Release ();
		}

		private void OnLinkToRalbenorSuccess(IEvent evt)
		{
			// The flag is stored before reloading the title scene, so the next start sees the
			// account as linked.
			PlayerPrefsUtils.SetIntToPlayerPrefs("RalbenorLoginFlag", 1);
			RegisterClientLinsener (false, OnLinkToRalbenorSuccess, OnLinkToRalbenorFailed);
			dispatcher.Dispatch (SceneLoadEvent.LoadTitleScene);
		}

		private void OnLinkToRalbenorFailed(IEvent evt)
		{
			RegisterClientLinsener (false, OnLinkToRalbenorSuccess, OnLinkToRalbenorFailed);
			int eve = (int)evt.data;
			// A -1 failure leaves the player on the current screen with the listeners removed, and
			// no retry is made.
			if (eve != -1) {
				dispatcher.Dispatch (SceneLoadEvent.LoadTitleScene);
			} 
		}
	}
}
