/*
 * Builds home-screen data and garage change parameters from the shared state in
 * HomeManageSingleton. HomeModelInitData hands the singleton's objects to a new HomeModel.
 * getGarageChangeParam turns the pending garage deck into name and id pairs for a request.
 */
using System.Collections.Generic;
using System.Linq;

using LitJson;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

using Telravel;


namespace BrateRel.vt.root
{
	public class HomeService : IHomeService
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		[Inject]
		public IEventDispatcher dispatcher { get; set; }

		/// <summary>
		/// Properties are assigned, not cloned, so the returned model points at the same profile,
		/// high score and list objects the singleton holds, and changes made through either side
		/// are seen by both.
		/// </summary>
		public HomeModel HomeModelInitData()
		{
			HomeModel homeModel = new HomeModel ();
			HomeManageModel homeManabeModel = HomeManageSingleton.Instance().homeManageModel;
			homeModel.playMapModelInfo = homeManabeModel.playMapModelInfo;
			homeModel.ralbenorLoginInfo = homeManabeModel.ralbenorLoginInfo;
			homeModel.loginBonus = homeManabeModel.loginBonus;
			homeModel.noticeInfoList = homeManabeModel.noticeInfoList;
			homeModel.profileInfo = homeManabeModel.profileInfo;
			homeModel.highScoreInfo = homeManabeModel.highScoreInfo;
            homeModel.starLatestRecord = homeManabeModel.starLatestRecord;
			homeModel.tradeInitItemList = homeManabeModel.tradeInitItemList;
			return homeModel;
		}

		/// <summary>
		/// Slot 0 always holds the machine's uniqueId. Part slots follow in ascending type number
		/// from 1 up to the Wheel value, taking the first deck part of each type. The array has one
		/// slot per deck part, so any slot left unfilled, such as one for a second part of the same
		/// type, keeps a default pair with null key and value.
		/// </summary>
		public KeyValuePair<string, string>[] getGarageChangeParam(){
			HomeCarInfo deckInfo = HomeManageSingleton.Instance ().homeCarGarageChangeInfo;
			KeyValuePair<string,string> [] keyValue = new KeyValuePair<string, string>[deckInfo.deckPartsList.Count + 1];
			keyValue[0] = new KeyValuePair<string, string> ("machine", deckInfo.deckMachine.uniqueId.ToString ()); 
			int n = 1;
			int partMax = (int)PartType.Wheel;
			for(int i = 1;i <= partMax;i++){
				DeckParts tempParts = deckInfo.deckPartsList.FirstOrDefault (x => x.type == i);
				if(tempParts != null){
					switch(tempParts.type){
					case (int)PartType.Motor:
						keyValue[n++] = new KeyValuePair<string, string>("motor",tempParts.uniqueId);
						break;
					case (int)PartType.bumper:
						keyValue[n++] = new KeyValuePair<string, string>("bumper",tempParts.uniqueId);
						break;
					case (int)PartType.Roller:
						keyValue[n++] = new KeyValuePair<string, string>("roller",tempParts.uniqueId);
						break;
					case (int)PartType.Tire:
						keyValue[n++] = new KeyValuePair<string, string>("tire",tempParts.uniqueId);
						break;
					case (int)PartType.Bearing:
						keyValue[n++] = new KeyValuePair<string, string>("bearing",tempParts.uniqueId);
						break;
					case (int)PartType.Wheel:
						keyValue[n++] = new KeyValuePair<string, string>("wheel",tempParts.uniqueId);
						break;
					}
				}
			}
			return keyValue;
		}

	}
}
