/*
 * Fills one event entry in a course-selection list from an EventInfo and keeps its remaining-time
 * label counting down. Awake caches child components by path. InitEventCourseSelect sets the
 * title, stage and present images, the progress gauge, the score text and the new icon, then
 * starts OnEventRemainderTime repeating every 60 seconds. OnEventRemainderTime turns the event end
 * time and the stored server time into text through EventTargetTimeCount, which stops the repeat
 * once the end has passed. OnClickEventCourse uses the same stored EventInfo to open either the
 * course-select window or the difficulty window in the home view.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Text;

namespace BrateRel.vt.root
{
	public class EventCourseSelectHandle : MonoBehaviour
	{
		private Image titleImage;
		private Image stageImage;
		private Image presentImage;
		
		private Text timeText;
		private Text scoreText;
		private Image eventGageImage;
		
		private Transform timeTrans;
		private Transform newIconTrans;
		
		/// <summary>
		/// Kept from InitEventCourseSelect so the click handler and the timer callback read the
		/// same event; both need Init to have run first.
		/// </summary>
		private EventInfo eventInfoItem;
		
		#region AWAKE

		/// <summary>
		/// Each lookup runs only while its field is still null; a missing child path makes
		/// FindChild return null, and the GetComponent call on it then throws.
		/// </summary>
		void Awake()
		{
			//イベント名
			if(null == titleImage) {
				titleImage = transform.FindChild("BackGround/Title").GetComponent<Image>();
			}
			
			//イベント画像
			if(null == stageImage) {
				stageImage = transform.FindChild("BackGround/StageImage/Image").GetComponent<Image>();
			}
			
			//プレゼント画像
			if(null == presentImage) {
				presentImage = transform.FindChild("BackGround/CarIcon/Back/Image").GetComponent<Image>();
			}

			//開催中時間
			if(null == timeTrans) {
				timeTrans = transform.FindChild("BackGround/Time");
			}
			
			//開催中時間
			if(null == timeText) {
				timeText = transform.FindChild("BackGround/Time/Back/Text").GetComponent<Text>();
			}
			
			//NewIconTrans
			if(null == newIconTrans) {
				newIconTrans = transform.FindChild("BackGround/NewIcon");
			}
			
			//ゲージ数
			if(null == scoreText) {
				scoreText = transform.FindChild("BackGround/State/Back/Pram").GetComponent<Text>();
			}
			//イベントゲージ
			if(null == eventGageImage) {
				eventGageImage = transform.FindChild("BackGround/State/Back/Front").GetComponent<Image>();
			}

		}
		
		#endregion

		/// <summary>
		/// Must run after Awake, because every image and text it writes comes from the references
		/// cached there.
		/// </summary>
		public void InitEventCourseSelect(EventInfo item)
		{
			//eventInfoItemを作った理由は、
			//OnclickEventCourseの判定をする用
			eventInfoItem = item;
			
			titleImage.sprite = RootManageSingleton.Instance ().getEventCourseSprite (item.eventId, MapConst.EventName);
			stageImage.sprite = RootManageSingleton.Instance ().getEventCourseSprite(item.eventId, MapConst.EventMap);
			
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
			
			//ゲージ画像
			float fillAmount = 0f;
			
			// Only the first eventTypeInfo entry drives the gauge and the score text. In best-time
			// mode a lower time is better, so the ratio is target over best: target 60 and best 80
			// give 0.75, and a best of 60 or less fills the gauge.
			if(item.eventTypeInfo[0].eventPlayType == EventResultType.EventBestTime)
			{
				//もしベストが0だったら普通に0とする
				if(item.eventTypeInfo[0].bestParameter == 0)
				{
					// A best of 0 leaves the gauge empty rather than dividing by zero.
					fillAmount = 0f;
				}
				else
				{
					fillAmount = (float)item.eventTypeInfo[0].baseParameter / (float)item.eventTypeInfo[0].bestParameter;
				}
			}
			else
			{
				// Other modes fill by best over target: best 30 against target 120 gives 0.25.
				fillAmount = (float)item.eventTypeInfo[0].bestParameter / (float)item.eventTypeInfo[0].baseParameter;
			}
			// Clamping keeps the Image fill amount between 0 and 1 when the player has passed the
			// target.
			fillAmount = Mathf.Clamp(fillAmount, 0f, 1f);
			eventGageImage.fillAmount = fillAmount;
			
			//Player State
			if(item.eventTypeInfo[0].eventPlayType == EventResultType.EventBestTime)
			{
				// Both values go through the same time formatter, so the text reads best/target.
				string playerBestTime = DateTimeUtils.GetMinRunSecTime((float)item.eventTypeInfo[0].bestParameter);
				string targetTime = DateTimeUtils.GetMinRunSecTime((float)item.eventTypeInfo[0].baseParameter);
				scoreText.text = new StringBuilder(playerBestTime).Append("/").Append(targetTime).ToString();
			}
			else
			{
				scoreText.text = new StringBuilder(item.eventTypeInfo[0].bestParameter.ToString()).Append("/").Append(item.eventTypeInfo[0].baseParameter.ToString()).ToString();
			}
			
			// The new icon shows only while the event has never been played.
			if(item.playTotalCount == 0)
			{
				ComponentUtils.SetActiveTransform(newIconTrans, true);
			}
			else
			{
				ComponentUtils.SetActiveTransform(newIconTrans, false);
			}
			
			// Cancelling first keeps a re-initialised entry from running two repeating timers.
			if(IsInvoking("OnEventRemainderTime"))
			{
				CancelInvoke("OnEventRemainderTime");
			}
			
			//初期処理スパイク回避のために初めから
			InvokeRepeating("OnEventRemainderTime", 0f, 60f); 
			
		}
		
		/// <summary>
		/// On resume, schedules one extra remaining-time refresh after a second; the 60-second
		/// repeat keeps its own schedule.
		/// </summary>
		void OnApplicationPause(bool pauseStatus)
		{
			if(pauseStatus == false)
			{
				Invoke("OnEventRemainderTime",1f);
			}
		}

		#region Gamebject Method

		public void OnClickEventCourse()
		{
			//この分岐はイベントのタイプによるものなので、その回のイベントによって変わる。
			if(eventInfoItem.levelGroupId.Trim().Equals(string.Empty))
			{	
				//イベント番号
				HomeMapAreaView.eventId = eventInfoItem.eventId;
				
				//Viewオブジェクトが動くので、このHandlerにゲームオブジェクトをActiveさせてもらう
				ComponentUtils.SetActiveTransform(RootBaseModel.recommendOffset.FindChild("CourseSelectWindow"), true);

				//View側のObjectを動かす
				GameObject view = GameObject.Find("HomeContextRoot").transform.FindChild("HomeView").gameObject;
				view.GetComponent<HomeMapAreaView>().DetailEventSelectView(eventInfoItem);
			}
			else
			{
				//Viewで使う変数に入力しておく
				HomeMapAreaView.levelGroupId = eventInfoItem.levelGroupId;
				
				//Viewオブジェクトが動くので、このHandlerにゲームオブジェクトをActiveさせてもらう
				ComponentUtils.SetActiveTransform(RootBaseModel.recommendOffset.FindChild("CourseDifficultyWindow"), true);
				
				//View側のObjectを動かす
				GameObject view = GameObject.Find("HomeContextRoot").transform.FindChild("HomeView").gameObject;
				view.GetComponent<HomeMapAreaView>().DetailEventDifficultyView(eventInfoItem.levelGroupId);
			}
		}
		
		#endregion	

		#region イベント開始までの時間表示
		
		/// <summary>
		/// The remaining time is measured from the server time stored in the profile, not from the
		/// device clock, and the label is updated only while the time block is active.
		/// </summary>
		public void OnEventRemainderTime()
		{
			// リメインダー実装
			string targetTime = eventInfoItem.eventEndTime;
			// ハンドル時の、サーバ時間を基点として、計算する
			string serverTime = HomeManageSingleton.Instance().homeManageModel.profileInfo.nowServerTime;
			
			if(timeTrans.gameObject.activeSelf)
			{
				string time = EventTargetTimeCount(targetTime, serverTime);
				
				// "0" is the marker EventTargetTimeCount returns for an ended event; it is shown
				// as the zero-seconds remaining text.
				if(time == "0")
				{
					//開催時間が過ぎていたら
					//終了
					timeText.text = DateTimeUtils.GetRemainingTime(0);
				}
				else
				{
					timeText.text = time;
				}
			}
		}

		//イベント用
		public string EventTargetTimeCount(string endTime, string serverTime)
		{
			// Returns empty when either time string is empty, "0" once the end time is reached,
			// and the formatted remainder otherwise.
			string remainingTime = string.Empty;
			
			//入ってなかったら、空白返して終わり
			if(string.Empty.Equals(endTime) || (string.Empty.Equals(serverTime))) {
				
				Debug.Log("null or blank");
				return string.Empty;
			}
			
			//対戦終了時間
			System.DateTime targetTime = Convert.ToDateTime(endTime);
			//サーバの現在時刻
			System.DateTime beginTime = Convert.ToDateTime(serverTime);
			
			TimeSpan timeSpan = targetTime.Subtract(beginTime);
			
			//もし対戦時間が終わったなら
			if(timeSpan.TotalSeconds <= 0)
			{
				// Stops the repeating refresh, since the text will not change after the end.
				CancelInvoke("OnEventRemainderTime");
				//この時間が0ならあっという間に終わっちゃいましたしか出てこないのでわざと0で返す
				return "0";
			}
			else
			{
				// Convert.ToInt32 rounds the seconds to the nearest integer: 90.4 seconds becomes
				// GetRemainingTime(90).
				remainingTime = DateTimeUtils.GetRemainingTime(Convert.ToInt32(timeSpan.TotalSeconds));
			}
			
			return remainingTime;
		}
		
		#endregion

	}
}
