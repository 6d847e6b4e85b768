using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	/// <summary>
	/// The map area of the home screen: the courses the server offers, the boost items to take
	/// along, the event course windows, and the start of a race.
	/// </summary>
	public class HomeMapAreaView : HomeMapAreaViewBase
	{
		/// <summary>
		/// The event (and its difficulty group) chosen in an event course entry.
		/// </summary>
		public static string eventId = string.Empty;
		public static string levelGroupId = string.Empty;

		protected ProfileInfo profileInfo;
		protected List<TradeInitItem> tradeInitItemList;
		protected EventInfo selectedEvent;

		public void init()
		{
			courseParameters = new CourseParameters();
			mapAreaParameters = new MapAreaParameters();
			MapAreainit();
		}

		public void unInit()
		{
			CancelInvoke();
		}

		/// <summary>
		/// Takes the profile, the boost items and the courses; the first course is shown.
		/// </summary>
		public void InitMapAreaViewData(ProfileInfo profile, List<TradeInitItem> tradeItems, PlayMapModelInfo playMap)
		{
			profileInfo = profile;
			tradeInitItemList = tradeItems ?? new List<TradeInitItem>();
			courseInfoList = playMap == null ? new List<CourseInfo>() : playMap.courseInfoList;
			eventInfoList = playMap == null ? new List<EventInfo>() : playMap.eventInfoList;
			index = 0;
			eventCourseType = CourseType.Normal;

			ItemParams[] items = { mapAreaParameters.spGear, mapAreaParameters.zmcPutty, mapAreaParameters.gpChip };
			for (int i = 0; i < items.Length && i < tradeInitItemList.Count; i++)
			{
				SetItem(items[i], tradeInitItemList[i]);
			}
			if (tradeInitItemList.Count > 0)
			{
				SetItem(mapAreaParameters.eventspGear, tradeInitItemList[0]);
			}
			ShowCourse();
		}

		private static void SetItem(ItemParams item, TradeInitItem trade)
		{
			item.itemName.text = trade.name;
			item.itemDescription.text = trade.description;
			item.coinText.text = trade.price.ToString();
			ComponentUtils.SetActiveTransform(item.frontCheckButton.transform, false);
			ComponentUtils.SetActiveTransform(item.backCheckButton.transform, true);
		}

		/// <summary>
		/// The course at index: its type toggles and the move buttons.
		/// </summary>
		protected void ShowCourse()
		{
			bool any = courseInfoList != null && courseInfoList.Count > 0;
			mapAreaParameters.nextMoveButton.interactable = any && index < courseInfoList.Count - 1;
			mapAreaParameters.backMoveButton.interactable = any && index > 0;
			if (!any)
			{
				return;
			}
			bool week = courseInfoList[index].courseType == (int)CourseType.Week;
			ComponentUtils.SetActiveTransform(courseParameters.NormalCourseOn, !week);
			ComponentUtils.SetActiveTransform(courseParameters.NormalCourseOff, week);
			ComponentUtils.SetActiveTransform(courseParameters.WeekCourseOn, week);
			ComponentUtils.SetActiveTransform(courseParameters.WeekCourseOff, !week);
		}

		/// <summary>
		/// Course move buttons: 1 next, -1 back.
		/// </summary>
		public void OnCourseMove(int step)
		{
			int next = index + step;
			if (courseInfoList == null || next < 0 || next >= courseInfoList.Count)
			{
				return;
			}
			dispatcher.Dispatch("PlaySE", "SE047");
			index = next;
			ShowCourse();
		}

		/// <summary>
		/// A boost item's check button (1 gear, 2 putty, 3 chip) turns it on or off.
		/// </summary>
		public void OnItemCheck(int item)
		{
			ItemParams[] items = { eventCourseType == CourseType.EventCourseSelect ? mapAreaParameters.eventspGear : mapAreaParameters.spGear, mapAreaParameters.zmcPutty, mapAreaParameters.gpChip };
			ItemParams target = items[item - 1];
			bool on = !target.frontCheckButton.IsActive();
			ComponentUtils.SetActiveTransform(target.frontCheckButton.transform, on);
			ComponentUtils.SetActiveTransform(target.backCheckButton.transform, !on);
		}

		/// <summary>
		/// Start button: the race needs vitality and the coins for the checked items; the chosen
		/// course, event and items go to the play data and the race starts.
		/// </summary>
		public void OnPlayStart()
		{
			if (DbRequestIng || profileInfo == null)
			{
				return;
			}
			int consumption;
			Dictionary<string, bool> items = getGainItemInfo(out consumption, tradeInitItemList);
			int vitality;
			if (!vitalityCheck(out vitality, profileInfo.vitality))
			{
				NavigationDialogUtils.OpenCustomMessageBox(CustomDialogUtils.ButtonType.one, string.Empty, LabelUtils.GetLabel("Home_00000003"), null);
				return;
			}
			if (!glodEnoughCheckAndCalculate(profileInfo.userGold, consumption))
			{
				NavigationDialogUtils.OpenCustomMessageBox(CustomDialogUtils.ButtonType.one, string.Empty, LabelUtils.GetLabel("Home_00000004"), null);
				return;
			}
			PlayManageSingleton play = PlayManageSingleton.Instance();
			play.gainItemInfoDic = items;
			if (eventCourseType == CourseType.EventCourseSelect && selectedEvent != null)
			{
				play.eventInfo = selectedEvent;
				play.playModelType = selectedEvent.playType;
			}
			else
			{
				play.eventInfo = null;
				play.playModelType = PlayModelType.Normal;
			}
			play.courseInfo = play.eventInfo != null ? new CourseInfo(play.eventInfo.courseId, 0, (int)CourseType.Event, 0) : courseInfoList != null && courseInfoList.Count > index ? courseInfoList[index] : null;
			DbRequestIng = true;
			dispatcher.Dispatch(HomeEvent.PlayStart);
		}

		/// <summary>
		/// The event course button: the event window lists the server's events, a course row
		/// (EventCourseSelectHandle) for each one running and a result row (EventResultListHandle)
		/// for each one over.
		/// </summary>
		public void OnEventCourseButton()
		{
			dispatcher.Dispatch("PlaySE", "SE047");
			DeleteEventSelecrResult();
			foreach (EventInfo item in eventInfoList)
			{
				bool over = item.eventEndTime != string.Empty && System.Convert.ToDateTime(item.eventEndTime) <= System.Convert.ToDateTime(profileInfo.nowServerTime);
				GameObject row = Instantiate(Resources.Load("Prefabs/Event/" + (over ? "EventResultList" : "EventCourseSelect"))) as GameObject;
				row.transform.SetParent(courseParameters.EventSelectCourseParent, false);
				if (over)
				{
					row.GetComponent<EventResultListHandle>().InitEventResultList(item);
				}
				else
				{
					row.GetComponent<EventCourseSelectHandle>().InitEventCourseSelect(item);
				}
			}
			ComponentUtils.SetActiveTransform(courseParameters.CourseSelectWindows, true);
		}

		/// <summary>
		/// An event entry (single course): its course window, with the best record and the rank of
		/// the event's entry for its play type (the NPC entry for an NPC event).
		/// </summary>
		public void DetailEventSelectView(EventInfo eventInfo)
		{
			selectedEvent = eventInfo;
			eventId = eventInfo.eventId;
			eventCourseType = CourseType.EventCourseSelect;
			EventTypeInfo record = eventInfo.eventTypeInfo.Find(x => (x.eventPlayType == EventResultType.EventNPC) == (eventInfo.playType == PlayModelType.EventNPC));
			if (record != null)
			{
				courseParameters.EventRankingBestTimeTitle.text = LabelUtils.GetLabel("Eventing_00000101");
				courseParameters.EventRankingBestTimeText.text = record.eventPlayType == EventResultType.EventBestTime ? DateTimeUtils.GetMinRunSecTime((float)record.bestParameter) : record.bestParameter.ToString();
				courseParameters.EventRankingRankNumTitle.text = LabelUtils.GetLabel("Ranking_00000001");
				courseParameters.EventRankingRankNumText.text = record.orderNumber + "/" + record.participantsNumber;
			}
			ComponentUtils.SetActiveTransform(courseParameters.CourseDifficultyWindow, false);
			ComponentUtils.SetActiveTransform(courseParameters.CourseSelectWindow, true);
		}

		/// <summary>
		/// An event entry with difficulty levels: the difficulty window of its group.
		/// </summary>
		public void DetailEventDifficultyView(string groupId)
		{
			levelGroupId = groupId;
			selectedEvent = eventInfoList == null ? null : eventInfoList.Find(x => x.levelGroupId == groupId);
			eventCourseType = CourseType.EventCourseSelect;
			ComponentUtils.SetActiveTransform(courseParameters.CourseSelectWindow, false);
			ComponentUtils.SetActiveTransform(courseParameters.CourseDifficultyWindow, true);
		}

		/// <summary>
		/// Close button of the event windows: back to the normal courses.
		/// </summary>
		public void OnEventWindowClose()
		{
			selectedEvent = null;
			eventCourseType = CourseType.Normal;
			ComponentUtils.SetActiveTransform(courseParameters.CourseSelectWindow, false);
			ComponentUtils.SetActiveTransform(courseParameters.CourseDifficultyWindow, false);
			ComponentUtils.SetActiveTransform(courseParameters.CourseSelectWindows, false);
		}

		public void OnGachaButton()
		{
			if (!DbRequestIng)
			{
				dispatcher.Dispatch("LoadHomeGacha", HomeSceneEvent.LoadNoneToGacha);
			}
		}

		public void OnShopButton()
		{
			if (!DbRequestIng)
			{
				// The shop opens on its star tab, as from home's shop button.
				HomeManageSingleton.Instance().shopConfirmParam.firstShopChangeType = 1;
				dispatcher.Dispatch("LoadHomeShop");
			}
		}
	}
}
