/*
 * Drives timed HUD effects and forwards sound settings. Each public Animate method starts a
 * coroutine that shows an indicator or sets animator states, waits, and then reverts them. The
 * sound methods only dispatch Ui_SoundOnOff with a SoundType, and ResetSountButtonText brings the
 * matching checkbox in line with the resulting state.
 */
using System.Collections;
using UnityEngine;
using strange;
using strange.extensions;
using strange.extensions.command.api;

namespace BrateRel.vt.root {
	public class UIAnimaSound : UIViewBase {

		public UIAnimaSound() {

		}

		public void FailureRandAnimate() {
			StartCoroutine(FailureRand());
		}
		/// <summary>
		/// Repeated calls start overlapping coroutines. If it is called at 0s and again at 1s, the
		/// first coroutine hides the indicator at 2s, so the second call shows it for only one
		/// second.
		/// </summary>
		private IEnumerator FailureRand() {
			ComponentUtils.SetActiveTransform(carMainView.uiContextView.uiConfiguration.runFailureRand, true);
			yield return new WaitForSeconds(2);
			ComponentUtils.SetActiveTransform(carMainView.uiContextView.uiConfiguration.runFailureRand, false);
		}
		public void GoodRandAnimate() {
			StartCoroutine(GoodRand());
		}
		private IEnumerator GoodRand() {
			ComponentUtils.SetActiveTransform(carMainView.uiContextView.uiConfiguration.runGoodRand, true);
			yield return new WaitForSeconds(2);
			ComponentUtils.SetActiveTransform(carMainView.uiContextView.uiConfiguration.runGoodRand, false);
		}
		public void AversionRandAnimatie() {
			StartCoroutine(AversionRand());
		}
		private IEnumerator AversionRand() {
			ComponentUtils.SetActiveTransform(carMainView.uiContextView.uiConfiguration.runAversionRand, true);
			yield return new WaitForSeconds(2);
			ComponentUtils.SetActiveTransform(carMainView.uiContextView.uiConfiguration.runAversionRand, false);
		}
		public void BlueGaugeBoostAnimate() {
			StartCoroutine(BlueGaugeBoost());
		}
		/// <summary>
		/// The total duration equals geugeMaxValue. The gauge holds steady for all but the last two
		/// seconds, then flashes for two. For example, 10 gives 8 steady seconds plus 2 flashing.
		/// </summary>
		private IEnumerator BlueGaugeBoost() {
			ComponentUtils.SetActiveTransform(batteryBlueGauge, true);
			ComponentUtils.SetActiveTransform(batteryNormalIcon, false);
			ComponentUtils.SetActiveTransform(batteryYellowIcon, false);
			ComponentUtils.SetActiveTransform(batteryRedIcon, false);
			// Animator State moves 0, 1, 2 in step with start, final-two-second warning and end.
			runBoostImage.SetInteger("State",0);
			yield return new WaitForSeconds(carMainView.speedBoostInfo.geugeMaxValue - 2);
			// The icons' "font" children are hidden only during the flash and are restored after
			// it.
			ComponentUtils.SetActiveTransform(batteryNormalIcon.FindChild("font"), false);
			ComponentUtils.SetActiveTransform(batteryYellowIcon.FindChild("font"), false);
			ComponentUtils.SetActiveTransform(batteryRedIcon.FindChild("font"), false);
			batteryBlueGauge.GetComponent<Animator>().SetBool("Flash", true);
			runBoostImage.SetInteger("State",1);
			yield return new WaitForSeconds(2);
			ComponentUtils.SetActiveTransform(batteryBlueGauge, false);
			// Flash is cleared so the next boost starts without flashing.
			batteryBlueGauge.GetComponent<Animator>().SetBool("Flash", false);
			ComponentUtils.SetActiveTransform(batteryNormalIcon.FindChild("font"), true);
			ComponentUtils.SetActiveTransform(batteryYellowIcon.FindChild("font"), true);
			ComponentUtils.SetActiveTransform(batteryRedIcon.FindChild("font"), true);
			runBoostImage.SetInteger("State",2);
		}
		public void UltraGearBoostAnimate() {
			StartCoroutine(UltraGearBoost());
		}
		/// <summary>
		/// This follows the same timing as the blue gauge, using gearEffectCurrentTime as the total
		/// duration.
		/// </summary>
		private IEnumerator UltraGearBoost() {
			ultraGearImage.SetInteger("State",0);
			ultraGearIconAnimation.SetBool("using", true);
			yield return new WaitForSeconds(carMainView.itemParameter.gearEffectCurrentTime - 2);
			ultraGearImage.SetInteger("State",1);
			yield return new WaitForSeconds(2);
			ultraGearImage.SetInteger("State",2);
		}

		/// <summary>
		/// This always returns true. The actual toggling is left to whatever listens for
		/// Ui_SoundOnOff.
		/// </summary>
		public bool BGMOnOff() {
			dispatcher.Dispatch(UIEvent.Ui_SoundOnOff, SoundType.BGM);
			return true;
		}
		public bool SEOnOff() {
			dispatcher.Dispatch(UIEvent.Ui_SoundOnOff, SoundType.SE);
			return true;
		}
		public bool VoiceOnOff() {
			dispatcher.Dispatch(UIEvent.Ui_SoundOnOff, SoundType.Voice);
			return true;
		}
		/// <summary>
		/// Only BGM, SE and Voice are handled; any other SoundType leaves every checkbox unchanged.
		/// </summary>
		internal void ResetSountButtonText(SoundType soundType, bool isOn) {
			switch (soundType) {
			case SoundType.BGM:
				uiConfiguration.bgmCheckBox.isOn = isOn;
				break;
			case SoundType.SE:
				uiConfiguration.seCheckBox.isOn = isOn;
				break;
			case SoundType.Voice:
				uiConfiguration.voiceCheckBox.isOn = isOn;
				break;
			}
		}
		/// <summary>
		/// SEを押すとき呼び出す
		/// </summary>
		public void PlaySECatcher(string name) {
			// The event key is the literal "PlaySE" rather than a UIEvent constant, so listeners
			// must use the same string.
			dispatcher.Dispatch("PlaySE", name);
		}
	}
}
