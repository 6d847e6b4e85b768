using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	/// <summary>
	/// The draw result screen: the draw animation with its sounds (SE050 roulette, SE051 item open,
	/// SE052 star open) under a faded BGM, then the single-draw or the multi-draw result canvas,
	/// a voice by the best rarity, and the paid currency and first-time / free flags taken from the
	/// player's profile. Close returns to the select screen, retry asks for the same draw again.
	/// </summary>
	public class GachaResultView : GachaBaseResultView
	{
		/// <summary>
		/// Seconds each step of the draw animation lasts.
		/// </summary>
		public float animationStepTime = 0.5f;

		private GachaResultModel gachaResultModel;

		internal void init()
		{
			GachaInit();
			if (onceGachaResult.cancelButtonText != null)
			{
				onceGachaResult.cancelButtonText.text = LabelUtils.GetLabel("Gacha_00000012");
			}
			if (onceGachaResult.RetryButtonText != null)
			{
				onceGachaResult.RetryButtonText.text = LabelUtils.GetLabel("Gacha_00000013");
			}
		}

		internal void uninit()
		{
			StopAllCoroutines();
			gachaResultModel = null;
		}

		/// <summary>
		/// Shows the result of the draw the singleton's gachaUpdateModel asked for.
		/// </summary>
		public void initGarageResult(GachaResultModel gachaResModel)
		{
			gachaResultModel = gachaResModel;
			gachaUpdateModel = HomeManageSingleton.Instance().gachaUpdateModel;
			ComponentUtils.SetActiveTransform(RootBaseModel.BuyPopUpCanvas, false);
			SetPaidProfile(gachaUpdateModel);
			StartCoroutine(ResultAnimation());
		}

		/// <summary>
		/// The price of the draw leaves the balance it was checked against (gold for the normal
		/// gacha, stars otherwise); a free or first-time draw is used up.
		/// </summary>
		private static void SetPaidProfile(GachaUpdateModel updateModel)
		{
			ProfileInfo profile = HomeManageSingleton.Instance().homeManageModel.profileInfo;
			if (updateModel.gachaType == GachaTypeEnum.Normal)
			{
				profile.userGold -= updateModel.currencyNumber;
			}
			else
			{
				profile.userStar -= updateModel.currencyNumber;
			}
			switch (updateModel.delicateType)
			{
			case DelicatePattern.NormalFree:
				profile.freegachaFlag = 1;
				break;
			case DelicatePattern.MachineOnceFirst:
				profile.firstMachineOnceGachaFlag = 1;
				break;
			case DelicatePattern.MachineContinuityFirst:
				profile.firstMachineContinuityGachaFlag = 1;
				break;
			case DelicatePattern.PartsOnceFirst:
				profile.firstPartsOnceGachaFlag = 1;
				break;
			case DelicatePattern.PartsContinuityFirst:
				profile.firstPartsContinuityGachaFlag = 1;
				break;
			}
		}

		private IEnumerator ResultAnimation()
		{
			dispatcher.Dispatch("FadeOut", 0.2f);
			ComponentUtils.SetActiveTransform(RootBaseModel.GachaAnimationCavas, true);
			dispatcher.Dispatch("PlaySE", "SE050");
			yield return new WaitForSeconds(animationStepTime);
			dispatcher.Dispatch("PlaySE", "SE051");
			yield return new WaitForSeconds(animationStepTime);
			dispatcher.Dispatch("PlaySE", "SE052");
			yield return new WaitForSeconds(animationStepTime);
			ComponentUtils.SetActiveTransform(RootBaseModel.GachaAnimationCavas, false);
			ShowResult();
			dispatcher.Dispatch("FadeIn", 1.0f);
		}

		/// <summary>
		/// One item goes on the single-draw canvas (name, rarity stars, description), more on the
		/// multi-draw canvas's slots (Parts0..Parts10; unused slots hidden).
		/// </summary>
		private void ShowResult()
		{
			List<KeyValuePair<string, int>> items = new List<KeyValuePair<string, int>>();
			string description = string.Empty;
			foreach (AllMachine machine in gachaResultModel.gachaMachineList)
			{
				items.Add(new KeyValuePair<string, int>(machine.name, machine.rarity));
				description = machine.description;
			}
			foreach (AllParts parts in gachaResultModel.gachaPartsList)
			{
				items.Add(new KeyValuePair<string, int>(parts.name, parts.rarity));
				description = parts.description;
			}
			initGachaResultTitle(gachaResultModel, gachaUpdateModel);
			int rare = 0;
			if (items.Count == 1)
			{
				onceGachaResult.itemuName.text = items[0].Key;
				onceGachaResult.itemRarity.text = items[0].Value.ToString();
				onceGachaResult.itemDescription.text = description;
				GameObject[] stars = { gachaRareResult.star1, gachaRareResult.star2, gachaRareResult.star3, gachaRareResult.star4, gachaRareResult.star5 };
				for (int i = 0; i < stars.Length; i++)
				{
					stars[i].SetActive(i < items[0].Value);
				}
				rare = items[0].Value;
				ComponentUtils.SetActiveTransform(RootBaseModel.OnceGachaResultCanvas, true);
			}
			else
			{
				for (int i = 0; i < groupGachaResult.Count; i++)
				{
					bool used = i < items.Count;
					ComponentUtils.SetActiveTransform(groupGachaResult[i].gachaView, used);
					if (used)
					{
						groupGachaResult[i].itemRarity.text = items[i].Value.ToString();
						rare = RareCheck(items[i].Value, rare);
					}
				}
				ComponentUtils.SetActiveTransform(RootBaseModel.ContinuityGachaResultCanvas, true);
				RootBaseModel.ContinuityGachaResultCanvas.GetComponent<GraphicRaycaster>().enabled = true;
			}
			NomalGachaSoundPlay(rare);
		}

		/// <summary>
		/// Closes the result and shows the select screen again with the new prices and flags.
		/// </summary>
		public void OnCloseResultClick()
		{
			dispatcher.Dispatch("PlaySE", "SE047");
			HideResult();
			GachaViewBack();
		}

		/// <summary>
		/// The same draw again: through the limit and balance checks to the purchase popup.
		/// </summary>
		public void OnRetryClick()
		{
			dispatcher.Dispatch("PlaySE", "SE047");
			HideResult();
			GachaAgainConfirmView();
		}

		private static void HideResult()
		{
			ComponentUtils.SetActiveTransform(RootBaseModel.OnceGachaResultCanvas, false);
			ComponentUtils.SetActiveTransform(RootBaseModel.ContinuityGachaResultCanvas, false);
		}
	}
}
