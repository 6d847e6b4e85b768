/*
 * Holds the event keys shared by the UI dispatchers. Each value equals its own name, so a dispatch
 * using the literal string reaches the same listeners as one using the constant.
 */
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root {
	/// <summary>
	/// クラス：UIイベント
	/// </summary>
	public class UIEvent {
		public const string Ui_GamePlayPause = "Ui_GamePlayPause";

		public const string Ui_GamePlayStop = "Ui_GamePlayStop";

		public const string Ui_GameReplay = "Ui_GameReplay";

		public const string Ui_SoundOnOff = "Ui_SoundOnOff";

		public const string Ui_BackToHome = "Ui_BackToHome";

		public const string Ui_InitParameter = "Ui_InitParameter";

		public const string Ui_NotifyMileage = "Ui_NotifyMileage";

		public const string Ui_NotifySpeed = "Ui_NotifySpeed";

		public const string Ui_TrickType = "Ui_TrickType";

		public const string Ui_EndFlag = "Ui_EndFlag";

		/// <summary>
		/// This float is not an event key. Its own comment marks it as a time value.
		/// </summary>
		public const float UitargetTime = 30;//タイム
	}
}
