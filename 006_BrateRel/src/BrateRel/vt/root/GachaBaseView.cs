/*
 * Base view for gacha screens. It holds an injected dispatcher, a static purchase-in-progress flag
 * that BuyGachaCommand clears, and a helper that fills the shared gacha message box.
 */
using UnityEngine;
using UnityEngine.UI;

using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
	public class GachaBaseView:View
	{
		[Inject]
		public IEventDispatcher dispatcher{ get; set; }
		public GachaBaseView ()
		{
		}

		public static bool buyComitting = false;
		/// <summary>
		/// The message is used as a format string with itemType as {0}. Each text is set only when
		/// its component exists.
		/// </summary>
		public static void SetMessageInfo(string itemType,string messaget){
			if (RootBaseModel.messageGacha.messageButtonText != null)
				RootBaseModel.messageGacha.messageButtonText.text = LabelUtils.GetLabel ("Gacha_00000020");
			if (RootBaseModel.messageGacha.messageText!=null)
				RootBaseModel.messageGacha.messageText.text = string.Format(messaget,itemType);
		}
	}
}
