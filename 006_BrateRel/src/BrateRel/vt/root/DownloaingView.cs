/*
 * Drives a download progress screen with a gauge image, a count label and a character marker that
 * slides along the gauge. Awake fills any serialized reference left empty by looking up fixed
 * child paths, so the setters must not run before Awake.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	public class DownloaingView : MonoBehaviour
	{
		[SerializeField] Image fillAmount = null;
		[SerializeField] Text fillAmountText = null;
		[SerializeField] Text detailContant = null;
		[SerializeField] RectTransform characteTrans = null;

		
		public DownloaingView ()
		{
		}

		void Awake()
		{
			if(fillAmount == null)
			{
			    fillAmount = transform.FindChild("Canvas/Offset/Gauge/Background/Gauge").GetComponent<Image>();
			}

			if(fillAmountText == null)
			{
				fillAmountText = transform.FindChild("Canvas/Offset/Gauge/Percent").GetComponent<Text>();
			}

			if(detailContant == null)
			{
				detailContant = transform.FindChild("Canvas/Offset/DetailContant/Text").GetComponent<Text>();
			}

			if(characteTrans == null)
			{
				characteTrans = transform.FindChild("Canvas/Offset/Character/Chracter") as RectTransform;
			}


		}

		public void SetGaugeFillAmount(float amount)
		{
			amount = Mathf.Clamp(amount, 0, 1);
			fillAmount.fillAmount = amount;
		}


		public void SetDownloadCount(int _downloadCount, int _maxCount)
		{
			// Moves the marker linearly from x = -150 to x = 150 by the finished ratio; for
			// example, 3 of 6 gives -150 + 0.5 * 300 = 0.
			characteTrans.anchoredPosition = new Vector2(-150f+((float)_downloadCount / (float)_maxCount) * 300 , -15f);
			fillAmountText.text = String.Format("{0}/{1}", _downloadCount, _maxCount);
		}
	}
}
