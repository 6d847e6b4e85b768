/*
 * Base debug panel view. Init caches the offset, the debug window and two combo boxes by child
 * path, and the open and close handlers toggle the window. DebugView derives from it and
 * redeclares the same handler names, which hide these methods rather than override them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	public class DebugBaseView :  strange.extensions.mediation.impl.EventView
	{
		[Inject]
		public strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher dispatcher { get; set; }

		protected Transform buttonOffset;
		protected Transform debugWindow;

		public Text MasterId;
		public Text gold;
		public Text vitality;
		public Text start;

		/// <summary>
		/// Must run before any handler. A child path that is not found leaves null, which then
		/// fails at GetComponent.
		/// </summary>
		internal void Init()
		{
			buttonOffset = transform.FindChild ("Offset");
			debugWindow = transform.FindChild ("DebugWindow");
			comboBox = debugWindow.FindChild("Background/Present/ComboBox").GetComponent<ComboBox>();
			spriteComboBox = debugWindow.FindChild  ("Background/SpriteShow/ComboBox").GetComponent<ComboBox>();
		}


		public void OnClickOpenDebug()
		{
			ComponentUtils.SetActiveTransform (debugWindow, true);
		}

		public void OnClickCloseDebug()
		{
			ComponentUtils.SetActiveTransform (debugWindow, false);
		}

		protected ComboBox comboBox;
		public void OnClickUpdateResources()
        {
		}

		public void OnClickUpdatePresent() 
		{
			int modelIndex = comboBox.SelectedIndex;
		}
		protected ComboBox spriteComboBox;
		public Image spiteImage;
    }
}
