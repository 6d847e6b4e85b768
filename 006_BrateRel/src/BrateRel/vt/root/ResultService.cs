/*
 * Turns a finished play into server request parameters. playResultCalculation derives courseId,
 * playPoint, bonusPoint and the final playScore from coefficients in PlayManageSingleton, changing
 * the model in place. getResultUpdateParam then flattens the model, equipped motor and machine,
 * collected items, event id, win state and play time into an ordered list of string pairs. Both
 * read shared state from PlayManageSingleton and CarViewBase, so the calculation must run before
 * the parameters are built.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
	public class ResultService : IResultService
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		[Inject]
		public IEventDispatcher dispatcher{ get; set; }

		/// <summary>
		/// Pairs come back in insertion order, and keys repeat when several bonus items are
		/// present.
		/// </summary>
		public KeyValuePair<string,string>[] getResultUpdateParam(PlayResultModel playResult)
		{
			Dictionary<string,bool> gainItemInfoDic = PlayManageSingleton.Instance().gainItemInfoDic;
			string itemArray = string.Empty;

			// For {a: true, b: false, c: true} this builds "a,c," and the trailing comma is
			// trimmed below; with no true value the string stays empty and the trim is skipped.
			foreach (KeyValuePair<string,bool> kvp in gainItemInfoDic)
			{
				if (kvp.Value)
				{
					itemArray += kvp.Key + ",";
				}
			}

			if (!string.Empty.Equals(itemArray))
			{
				itemArray = itemArray.Substring(0,itemArray.Length - 1);
			}

			List<DeckParts> equippedParts = PlayManageSingleton.Instance().playManageModel.carInfoObject.partsList;
			// The motor is the first equipped part whose type is 1; both ids come from that part.
			string motorUniqueId = equippedParts.FirstOrDefault(x => x.type == 1).uniqueId;
			string motorMasterId = equippedParts.FirstOrDefault(x => x.type == 1).partsId;

			DeckMachine equippedMachine = PlayManageSingleton.Instance().playManageModel.carInfoObject.machineObject;
			string machineUniqueId = equippedMachine.uniqueId;
			string machineMasterId = equippedMachine.machineId;

			List<KeyValuePair<string,string>> p = new List<KeyValuePair<string, string>>();
			p.Add(new KeyValuePair<string, string>("courseId",playResult.courseId.ToString()));
			p.Add(new KeyValuePair<string, string>("playScore",playResult.playScore.ToString()));
			p.Add(new KeyValuePair<string, string>("distance",playResult.mileage.ToString()));
			p.Add(new KeyValuePair<string, string>("playPoint",playResult.playPoint.ToString()));
			p.Add(new KeyValuePair<string, string>("bonusPoint",playResult.bonusPoint.ToString()));
			// The medal count is sent under the key gold.
			p.Add(new KeyValuePair<string, string>("gold",playResult.medal.ToString()));
			p.Add(new KeyValuePair<string, string>("batteryNum",playResult.batteryNum.ToString()));
			p.Add(new KeyValuePair<string, string>("bonusNum",playResult.bonusNum.ToString()));
			p.Add(new KeyValuePair<string, string>("jumpMaxMileage",playResult.jumpMaxMileage.ToString()));
			p.Add(new KeyValuePair<string, string>("niceLandingNum",playResult.niceLandingNum.ToString()));
			p.Add(new KeyValuePair<string, string>("runEnd",playResult.runEnd.ToString()));
			p.Add(new KeyValuePair<string, string>("motorUniqueId",motorUniqueId));
			p.Add(new KeyValuePair<string, string>("motorMasterId",motorMasterId));
			p.Add(new KeyValuePair<string, string>("machineUniqueId",machineUniqueId));
			p.Add(new KeyValuePair<string, string>("machineMasterId",machineMasterId));
			p.Add(new KeyValuePair<string, string>("itemArray",itemArray));

			// Practice runs send an empty eventId; every other mode reads it from eventInfo.
			if (PlayManageSingleton.Instance().playModelType == PlayModelType.PlayModelTypePractice)
			{
				p.Add(new KeyValuePair<string, string>("eventId",string.Empty));
			}
			else
			{
				p.Add(new KeyValuePair<string, string>("eventId",PlayManageSingleton.Instance().eventInfo.eventId));
			}

			// Only EventNPC runs send a real winFlag: 1 for CarMainWinOver, 0 for any other state;
			// other modes send an empty value.
			if (PlayManageSingleton.Instance().playModelType == PlayModelType.EventNPC)
			{
				if (CarViewBase.GameState == GameState.CarMainFaildOver){p.Add(new KeyValuePair<string, string>("winFlag","0"));}
				else if (CarViewBase.GameState == GameState.CarMainWinOver){p.Add(new KeyValuePair<string, string>("winFlag","1"));}
				else{p.Add(new KeyValuePair<string, string>("winFlag","0"));}
			}
			else
			{
				p.Add(new KeyValuePair<string, string>("winFlag",string.Empty));
			}

			// The play time is reported only when checkGoalMap says the mileage reached the goal;
			// otherwise 0.
			if (PlayManageSingleton.Instance().checkGoalMap(playResult.mileage,checkGoalType.IsRunGoalMileage))
			{
				p.Add(new KeyValuePair<string, string>("playTime",playResult.totalTime.ToString()));
			}
			else
			{
				p.Add(new KeyValuePair<string, string>("playTime","0"));
			}

			p.Add(new KeyValuePair<string,string>("maxSpeed",playResult.runMaxSpeed.ToString()));

			// An empty list still sends one empty bonusItemArray pair; otherwise each item adds a
			// pair with its dropId.
			if (playResult.acquisitionItem.Count == 0)
			{
				p.Add(new KeyValuePair<string,string>("bonusItemArray",string.Empty));
			}
			else
			{
				for (int i = 0;i < playResult.acquisitionItem.Count;i++)
				{
					p.Add(new KeyValuePair<string,string>("bonusItemArray",playResult.acquisitionItem[i].dropId));
				}
			}

			return p.ToArray();
		}

		/// <summary>
		/// bonusPoint is taken from playScore before playScore is overwritten, so a second call
		/// would add another bonus. Example: medal 5 with medalCoefficient 10 gives playPoint 50;
		/// playScore 1000 with rankCoefficient 0.2 gives bonusPoint 200 and playScore 1200.
		/// </summary>
		public void playResultCalculation(PlayResultModel playResult)
		{
			string courseId = PlayManageSingleton.Instance().courseInfo.keyName;
			playResult.courseId = courseId;

			int medalCoefficient = PlayManageSingleton.Instance().playManageModel.gameCoefficientObject.medalCoefficient;//金币系数
			double rankCoefficient = System.Convert.ToDouble(PlayManageSingleton.Instance().playManageModel.gameCoefficientObject.rankCoefficient);//分数系数
			playResult.playPoint = playResult.medal * medalCoefficient;
			// Convert.ToInt32 rounds halves to the even integer, so 2.5 becomes 2.
			playResult.bonusPoint = System.Convert.ToInt32(playResult.playScore * rankCoefficient);
			playResult.playScore = playResult.playScore + playResult.bonusPoint;
		}
	}
}
