/*
 * Plain data classes for events, car decks and the play map, made of public fields. The container
 * classes create their lists in their constructors. Their Reset methods clear those lists in place
 * instead of replacing them, so other holders of the same list objects see them emptied.
 * HomeCarInfo has a copy constructor that builds new DeckMachine and DeckParts objects, so the
 * copy's deck can change without touching the source.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
namespace BrateRel.vt.root
{
	public class EventInfo
	{
		public string eventId = string.Empty;
		public PlayModelType playType = PlayModelType.EventSingle;
		public string courseId = string.Empty;
		public string levelGroupId = string.Empty;
		public EventLevelType levelType;
		public List<EventTypeInfo> eventTypeInfo;
		public int playTotalCount;
		public string eventEndTime = string.Empty;
		public EventBonusInfo eventBonusInfo;
		public EventCondition eventConditionInfo;
	}

	public class EventBonusInfo {
		public int canGetBonusFlag;
		public PresentCategory present;
		public PartType partType;
		public string masterId;
		public string presentName;
		public int bonusNumber;
	}

	public class EventCondition {
		public int userRank;
		public List<MachineCondition> machineInfo;
		public List<PartsCondition> PartsInfo;
	}

	public class MachineCondition {
		public string machineId = string.Empty;
	}

	public class PartsCondition {
		public PartType partType;
		public string partsId = string.Empty;
	}

	public class EventTypeInfo {
		public EventResultType eventPlayType;
		public double bestParameter;
		public double baseParameter;
		public int orderNumber;
		public int participantsNumber;
	}
	
	public class HomeCarModelInfo{
		public HomeCarInfo carInfo;
		public List<AllMachine> allMachineList;
		public List<AllParts> allPartsList;
		public List<UserMachine> userMachineList;
		public List<UserParts> userPartsList;

		public HomeCarModelInfo ()
		{
			carInfo = new HomeCarInfo ();
			allMachineList=new List<AllMachine> ();
			allPartsList=new List<AllParts> ();
			userMachineList=new List<UserMachine> ();
			userPartsList=new List<UserParts> ();
		}

		/// <summary>
		/// The null checks let Reset run even after a field has been set to null. carInfo.Reset
		/// clears only its parts list, so the deck machine ids survive.
		/// </summary>
		public void Reset ()
		{
			if (carInfo != null) {
				carInfo.Reset();
			}
			if (allMachineList != null) {
				allMachineList.Clear();
			}
			if (allPartsList != null) {
				allPartsList.Clear();
			}
			if (userMachineList != null) {
				userMachineList.Clear();
			}
			if (userPartsList != null) {
				userPartsList.Clear();
			}
		}
	}
	
	public class PlayMapModelInfo{
		public string nowServerTime=String.Empty;
		public List<CourseInfo> courseInfoList;
		public List<EventInfo> eventInfoList;

		public PlayMapModelInfo ()
		{
			courseInfoList = new List<CourseInfo> ();
			eventInfoList = new List<EventInfo> ();
		}

		/// <summary>
		/// nowServerTime is not cleared; only the two lists are emptied.
		/// </summary>
		public void Reset ()
		{
			if (courseInfoList != null) {
				courseInfoList.Clear();
			}
			if (eventInfoList != null) {
				eventInfoList.Clear();
			}
		}
	}
	
	
	//deck
	public class HomeCarInfo{
		public DeckMachine deckMachine;
		public List<DeckParts> deckPartsList;
		
		public HomeCarInfo(){
			deckMachine=new DeckMachine();
			deckPartsList=new List<DeckParts>();
		}
		
		/// <summary>
		/// Requires carInfo, its deckMachine and its deckPartsList to be non-null. Each part is
		/// rebuilt from its uniqueId, partsId and type, so the copy shares no DeckParts with the
		/// source.
		/// </summary>
		public HomeCarInfo(HomeCarInfo carInfo){
			this.deckMachine = new DeckMachine(carInfo.deckMachine.uniqueId,carInfo.deckMachine.machineId);
			this. deckPartsList = new List<DeckParts>();
			foreach(DeckParts fooParts in carInfo.deckPartsList){
				this.deckPartsList.Add(new DeckParts(fooParts.uniqueId,fooParts.partsId,fooParts.type));
			}
		}
		
		/// <summary>
		/// Only the parts list is emptied; deckMachine keeps its uniqueId and machineId.
		/// </summary>
		public void Reset ()
		{
			if (deckPartsList != null) {
				deckPartsList.Clear();
			}
		}
	}
	
	public class DeckMachine{
		public string uniqueId=String.Empty;   //userMachine uud
		public string machineId=String.Empty;
		
		public DeckMachine(){}
		
		public DeckMachine(string uud,string mid){
			this.uniqueId = uud;
			this.machineId = mid;
		}
	}
	
	public class DeckParts{
		public string uniqueId=String.Empty;   //userParts uuid
		public string partsId=String.Empty;
		public int type;             //UserPartsType
		
		public DeckParts(){}

		public DeckParts(string uud,string pid,int tp){
			this.uniqueId = uud;
			this.partsId = pid;
			this.type = tp;
		}

		/// <summary>
		/// Clears both ids but leaves type unchanged.
		/// </summary>
		public void Reset ()
		{
			uniqueId = String.Empty;
			partsId = String.Empty;
		}
	}
	
	public class CarPropertyInfo
	{
		public double maxSpeed;
		public double weight;
		public double accelerate;
		public double batteryFuel;
		public double maxTapSpeed;
		public double maxTapAccelerate;
		public double cornering;
	}
}
