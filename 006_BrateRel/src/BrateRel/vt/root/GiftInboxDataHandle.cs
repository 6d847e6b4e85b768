/*
 * Fills one row of the present inbox from a PresentModel and sends the claim action back to the
 * inbox view. Awake caches the HomeInboxView on the object named "HomeView" and finds the row
 * widgets. InitPresentParams stores the present's uuid, sets the texts, then picks an amount
 * suffix and an icon by category. OnPresentGetButton passes the uuid to HomeInboxView and does
 * nothing if no view component was found.
 */
using BrateRel.vt.root;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	public class GiftInboxDataHandle : MonoBehaviour
	{
		private Text name;
		private Text amount;
		private Image icon;
		private Text description;
		private Text receiveBtnName;
		/// <summary>
		/// Identifier sent when the present is claimed; it stays empty until InitPresentParams
		/// runs.
		/// </summary>
		private string uuid = string.Empty;
		private Transform homeViewTrsf;
		private HomeInboxView homeInboxView;

		private void Awake()
		{
			if (homeViewTrsf == null)
			{
				// Found by global name in each row's Awake, so every row talks to the same
				// HomeInboxView.
				homeViewTrsf = GameObject.Find("HomeView").transform;
				homeInboxView = homeViewTrsf.GetComponent<HomeInboxView>();
			}

			if (name == null)
			{
				name = transform.FindChild("Background/Content/Name").GetComponent<Text>();
			}

			if (amount == null)
			{
				amount = transform.FindChild("Background/Content/Amount").GetComponent<Text>();
			}

			if (icon == null)
			{
				icon = transform.FindChild("Background/Icon/Image").GetComponent<Image>();
			}

			if (description == null)
			{
				description = transform.FindChild("Background/Content/Description").GetComponent<Text>();
			}

			if (receiveBtnName == null)
			{
				receiveBtnName = transform.FindChild("Background/Receive/Button/Text").GetComponent<Text>();
			}
		}

		/// <summary>
		/// Presentデ－タを渡す
		/// </summary>
		public void InitPresentParams(PresentModel item)
		{
			uuid = item.uuid;
			name.text = item.name;
			description.text = item.description;
			// Sets the receive button caption per item here rather than in Awake.
			receiveBtnName.text = LabelUtils.GetLabel("Inbox_00000002");
			SetPresentDynamicContent(item);
		}

		/// <summary>
		/// 情報を取る
		/// </summary>
		public void OnPresentGetButton()
		{
			// Skips the claim when no HomeInboxView component was found on HomeView.
			if (homeInboxView != null)
			{
				homeInboxView.OnGetOnePresentButtonClick(uuid);
			}
		}

		/// <summary>
		/// Presentデ－タの動的表示
		/// </summary>
		private void SetPresentDynamicContent(PresentModel item)
		{
			// Picks the unit label: Star, FreeStar, Vitality and Parts share CommonUnit_00000001,
			// Gold uses CommonUnit_00000002 and Machine uses CommonUnit_00000003. For example, 50
			// Gold shows "50" followed by the second label. Any other category leaves the amount
			// text as the prefab set it.
			switch ((PresentCategory)item.category)
			{
			case PresentCategory.Star:
			case PresentCategory.FreeStar:
			case PresentCategory.Vitality:
			case PresentCategory.Parts:
				amount.text = new System.Text.StringBuilder(item.amount.ToString()).Append(LabelUtils.GetLabel("CommonUnit_00000001")).ToString();
				break;

			case PresentCategory.Gold:
				amount.text = new System.Text.StringBuilder(item.amount.ToString()).Append(LabelUtils.GetLabel("CommonUnit_00000002")).ToString();
				break;

			case PresentCategory.Machine:
				amount.text = new System.Text.StringBuilder(item.amount.ToString()).Append(LabelUtils.GetLabel("CommonUnit_00000003")).ToString();
				break;

			default:
				break;
			}

			// A second pass over the same category picks the icon. Star, FreeStar, Gold and
			// Vitality load fixed sprites from Resources, while Machine and Parts ask
			// RootManageSingleton for a car sprite by item.mid.
			switch ((PresentCategory)item.category)
			{
			case PresentCategory.Star:
			case PresentCategory.FreeStar:
				icon.sprite = Resources.Load(new StringBuilder("Sprite/Inbox/").Append("Present_star").ToString(), typeof(Sprite)) as Sprite;
				break;

			case PresentCategory.Gold:
				icon.sprite = Resources.Load(new StringBuilder("Sprite/Inbox/").Append("Present_gold").ToString(), typeof(Sprite)) as Sprite;
				break;

			case PresentCategory.Vitality:
				icon.sprite = Resources.Load(new StringBuilder("Sprite/Inbox/").Append("Present_vitality").ToString(), typeof(Sprite)) as Sprite;
				break;

			case PresentCategory.Machine:
				// Machine passes a fixed type argument of 7, where Parts passes its own partType.
				icon.sprite = RootManageSingleton.Instance().GetCarSprite(item.mid, "sprite", 7);
				break;

			case PresentCategory.Parts:
				icon.sprite = RootManageSingleton.Instance().GetCarSprite(item.mid, "sprite", item.partType);
				break;

			default:
				break;
			}
		}
	} // class GiftInboxDataHandle
}
