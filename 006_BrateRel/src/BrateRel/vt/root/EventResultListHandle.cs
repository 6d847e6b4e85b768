/*
 * Shows one finished event in a result list. Awake caches child references by path.
 * InitEventResultList sets the title and present images and switches between the achieved and
 * not-achieved markers. OnClickEventResultDetail hands the stored EventInfo to HomeView to open
 * its detail.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

namespace BrateRel.vt.root
{
	public class EventResultListHandle : MonoBehaviour
	{
		private Transform detailButton;
		private Transform Achievement;
		private Transform NotAchievement;
		private Image titleImage;
		private Image presentImage;
		
		/// <summary>
		/// Set by InitEventResultList and passed on by the detail click, so it is null until Init
		/// has run.
		/// </summary>
		private EventInfo itemInfo;
		
		#region AWAKE
		
		void Awake()
		{
			//イベント名
			if(null == titleImage) {
				titleImage = transform.FindChild("BackGround/Title").GetComponent<Image>();
			}
			
			//プレゼント画像
			if(null == presentImage) {
				presentImage = transform.FindChild("BackGround/CarIcon/Back/Image").GetComponent<Image>();
			}
			
			if(null == Achievement) {
				Achievement = transform.FindChild("BackGround/State/Achievement");
			}
			
			if(null == NotAchievement) {
				NotAchievement = transform.FindChild("BackGround/State/NotAchievement");
			}	
			
			if(null == detailButton) {
				detailButton = transform.FindChild("BackGround/DetailButton");
			}
		}
		
		#endregion
		
		public void InitEventResultList(EventInfo item)
		{
			itemInfo = item;
			//イベント名
			titleImage.sprite = RootManageSingleton.Instance ().getEventCourseSprite (item.eventId, MapConst.EventName);
			
			//プレゼント画像
			switch(item.eventBonusInfo.present)
			{
			case PresentCategory.Star:
			case PresentCategory.FreeStar:
				presentImage.sprite = Resources.Load(new StringBuilder("Sprite/Inbox/").Append("Present_star").ToString(), typeof(Sprite)) as Sprite;
				break;
			case PresentCategory.Machine:
				presentImage.sprite = RootManageSingleton.Instance().GetCarSprite(item.eventBonusInfo.masterId, "sprite", 7);
				break;
			case PresentCategory.Parts:
				presentImage.sprite = RootManageSingleton.Instance().GetCarSprite(item.eventBonusInfo.masterId, "sprite", (int)item.eventBonusInfo.partType);
				break;
			case PresentCategory.Gold:
				presentImage.sprite = Resources.Load(new StringBuilder("Sprite/LoginBonus/").Append("Item_gold").ToString(), typeof(Sprite)) as Sprite;
				break;
			case PresentCategory.Vitality:
				presentImage.sprite = Resources.Load(new StringBuilder("Sprite/LoginBonus/").Append("Item_vitality").ToString(), typeof(Sprite)) as Sprite;
				break;
			default:
				break;
			}

			//もしアチーブメントフラグが立っていたら
			if(item.eventBonusInfo.canGetBonusFlag == 1)
			{
				ComponentUtils.SetActiveTransform(Achievement, true);
				ComponentUtils.SetActiveTransform(NotAchievement, false);
			}
			else if(item.eventBonusInfo.canGetBonusFlag == 2)
			{
				ComponentUtils.SetActiveTransform(Achievement, true);
				ComponentUtils.SetActiveTransform(NotAchievement, false);
			}
			else
			{
				ComponentUtils.SetActiveTransform(Achievement, false);
				ComponentUtils.SetActiveTransform(NotAchievement, true);
			}
		}
		
		#region Gamebject Method
		
		public void OnClickEventResultDetail()
		{
			// Looks the home view up by object name on each click, so HomeContextRoot/HomeView
			// must exist in the scene.
			GameObject.Find("HomeContextRoot").transform.FindChild("HomeView").GetComponent<HomeView>().OpenEventResultDetail(itemInfo);
		}
		
		#endregion	
	}
}
