/*
 * Resolves and caches the UI for the game-result screen and posts share messages. InitParameter
 * finds the result canvas by its scene path. It then fills either the normal-result or the
 * event-result panel references, depending on the play mode, followed by the rank-up, level-up and
 * bonus-parts panels. Each Text, Image or Transform is stored in one of five parameter objects.
 * The public flags and gameResultInfo are written by the mediator once results arrive. The Send
 * methods pick a share label by sendType, which InitParameter resets to result, and post it
 * through SocialConnector.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
	/// <summary>
	/// Extends the StrangeIoC View, so it takes part in injection and mediation; most members are
	/// protected so derived views can read the resolved panels.
	/// </summary>
	public class ResulbasetView : View
	{

		protected PlayResultModel playResult;
		/// <summary>
		/// Stays false until the result update returns: the mediator sets it false on each
		/// ShowResult and true when ResultUpdataOver delivers the game result info.
		/// </summary>
		[HideInInspector]
		public bool isUpdataedFlag = false;
	
		/// <summary>
		/// View-local dispatcher supplied by injection; the mediator listens on a view's dispatcher
		/// for BackToHome, PlaySE, PlayVoice and the tutorial play-over event.
		/// </summary>
		[Inject]
		public IEventDispatcher dispatcher {get; set;}

		//结果的UICanvs
		protected Transform uicanvas = null;
		//结果的画布
		protected Transform resultOffset = null;
		//事件模式结果UI
		protected Transform eventResultOffset = null;
		//升级画布
		protected Transform rankupOffset = null;
		//升级画布
		protected Transform levelupOffset = null;
		//奖励百宝阁画布
		protected Transform bonusPartsOffset = null;

	
		/// <summary>
		/// Each parameter object groups the cached UI references for one panel. InitParameter only
		/// looks up members that are still null, so a repeat call reuses earlier references instead
		/// of searching the hierarchy again.
		/// </summary>
		protected EventResultParameter eventResultParameter = new EventResultParameter ();
		protected ResultParameter resultParameter = new ResultParameter ();
		protected RankupParameter rankupParameter = new RankupParameter ();
		protected LevelupParameter levelupParameter = new LevelupParameter ();
		protected BonusPartsParameter bonusPartsParameter = new BonusPartsParameter ();


		/// <summary>
		/// Set from the server's rank-up flag in the mediator's UpdataedResult; the tutorial path
		/// instead forces this to false and isLevelUp to true without any server result.
		/// </summary>
		[HideInInspector]
		public bool isRankUp;
		[HideInInspector]
		public bool isLevelUp;
		/// <summary>
		/// Null until the mediator stores the info carried by ResultUpdataOver, so anything reading
		/// it before that event sees null.
		/// </summary>
		[HideInInspector]
		public GameResultInfo gameResultInfo = null;
	
		protected string machineID = string.Empty;
		protected ResultWindow resultWindow = ResultWindow.Final;
		/// <summary>
		/// Chooses which share label the Send methods post. InitParameter sets it back to result
		/// each time it runs, and any value other than the three handled cases posts nothing.
		/// </summary>
		public SendType sendType;


		/// <summary>
		/// Resolves and caches the references for every result panel. All lookups go through
		/// uicanvas, so the canvas lookup must come first. If a path does not match the hierarchy,
		/// FindChild returns null and the following GetComponent or text assignment throws, so each
		/// path string must match the scene exactly.
		/// </summary>
		protected void InitParameter ()
		{
		
			//result
			if (uicanvas == null) {
				// GameObject.Find only returns active objects, so the result context root and its
				// Canvas must be active when this runs, otherwise reading .transform throws.
				uicanvas = UnityEngine.GameObject.Find ("GameResultContexRoot/Canvas").transform;
			}
			if (rankupOffset == null) {
				// The five panel offsets are found by name directly under the canvas; every later
				// lookup in this method is relative to one of them.
				rankupOffset = uicanvas.FindChild ("RankupOffset");
			}
			if (levelupOffset == null) {
				levelupOffset = uicanvas.FindChild ("LevelupOffset");
			}
			if (bonusPartsOffset == null) {
				bonusPartsOffset = uicanvas.FindChild ("BonusItemOffset");
			}
			if (resultOffset == null) {
				resultOffset = uicanvas.FindChild ("ResultOffset");
			}
			if (eventResultOffset == null) {
				eventResultOffset = uicanvas.FindChild ("EventResultOffset");
			}

			// Only one result panel is wired per call: Continue mode fills resultParameter from
			// ResultOffset, and any other mode fills eventResultParameter from EventResultOffset.
			// The other parameter object keeps whatever it already held.
			if (PlayManageSingleton.Instance ().playModelType == PlayModelType.Continue) {
				if (resultParameter.score == null) {
					resultParameter.score = resultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Score/Background/Score/Point").GetComponent<Text> (); 
					//分数
				}
			
				if (resultParameter.bonusPoint == null) {
					resultParameter.bonusPoint = resultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Score/Background/Bonus/Point").GetComponent<Text> (); 
				}
				// Title labels are assigned outside the null checks, so unlike the cached value
				// fields they are rewritten with the current label text every time InitParameter
				// runs.
				resultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Score/Background/Bonus/Title").GetComponent<Text> ().text = LabelUtils.GetLabel ("PlayResult_00000004");

				if (resultParameter.bonusCoursePoint == null) {
					resultParameter.bonusCoursePoint = resultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Score/Background/BonusCourse/Point").GetComponent<Text> (); 
				}
				if (resultParameter.totalScore == null) {
					resultParameter.totalScore = resultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Score/Background/Total/Point").GetComponent<Text> (); 
				}
				if (resultParameter.getExpPoint == null) {
					resultParameter.getExpPoint = resultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/EmpiricalValue/Background/Exp/Point").GetComponent<Text> (); 
				}
				if (resultParameter.nextLvExpPoint == null) {
					resultParameter.nextLvExpPoint = resultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/EmpiricalValue/Background/NextLv/Point").GetComponent<Text> (); 
				}
				if (resultParameter.getGoldPoint == null) {
					resultParameter.getGoldPoint = resultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Gold/Background/GetGold/Point").GetComponent<Text> (); 
				}
				if (resultParameter.possessionGoldPoint == null) {
					resultParameter.possessionGoldPoint = resultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Gold/Background/PossessionGold/Point").GetComponent<Text> (); 
				}
				if (resultParameter.charaBalloonText == null) {
					resultParameter.charaBalloonText = resultOffset.FindChild ("Character/Balloon/Text").GetComponent<Text> (); 
				}
				if (resultParameter.timeRecord == null) {
					resultParameter.timeRecord = resultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Others/Background/TimeRecord/Point").GetComponent<Text> (); 
				}
				resultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Others/Background/TimeRecord/Title").GetComponent<Text> ().text = LabelUtils.GetLabel ("PlayResult_00000001");
			
				if (resultParameter.mileage == null) {
					// This value field and the title set two lines below both sit under
					// Others/Background/Mileage. The two paths must each
					// match the hierarchy they point at.
					resultParameter.mileage = resultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Others/Background/Mileage/Point").GetComponent<Text> (); 
				}
				resultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Others/Background/Mileage/Title").GetComponent<Text> ().text = LabelUtils.GetLabel ("PlayResult_00000002");
		
				if (resultParameter.point == null) {
					resultParameter.point = resultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Others/Background/Point/Point").GetComponent<Text> (); 
				}
				resultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Others/Background/Point/Title").GetComponent<Text> ().text = LabelUtils.GetLabel ("PlayResult_00000003");
			
				if (resultParameter.medal == null) {
					resultParameter.medal = resultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Others/Background/Medal/Point").GetComponent<Text> (); 
				}
				resultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Others/Background/Medal/Title").GetComponent<Text> ().text = LabelUtils.GetLabel ("PlayResult_00000005");
		
				if (resultParameter.newRecord == null) {
					// Kept as the node's Transform, with no component lookup, unlike the Text
					// fields around it.
					resultParameter.newRecord = resultOffset.FindChild ("ResultInfo/GameResult/NewRecord"); 
					//新记录
				}
			
				if (resultParameter.character == null) {
					resultParameter.character = resultOffset.FindChild ("Character").GetComponent<Image> ();
				}
			} else {


				if (eventResultParameter.totalDisTrans == null) {
					// The TotalDistance node is cached both as a Transform here and through its
					// Text child below, so the whole row and its text can be reached separately.
					eventResultParameter.totalDisTrans = eventResultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/TotalDistance");
				}

				if (eventResultParameter.totalDistance == null) {
					eventResultParameter.totalDistance = eventResultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/TotalDistance/Text").GetComponent<Text> (); 
				}
				if (eventResultParameter.mileage == null) {
					eventResultParameter.mileage = eventResultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Mileage/Text").GetComponent<Text> (); 
				}

				if (eventResultParameter.getGold == null) {
					eventResultParameter.getGold = eventResultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Gold/Background/GetGold/Point").GetComponent<Text> (); 
				}
				if (eventResultParameter.possessionGold == null) {
					eventResultParameter.possessionGold = eventResultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Gold/Background/PossessionGold/Point").GetComponent<Text> (); 
				}

				if (eventResultParameter.score == null) {
					eventResultParameter.score = eventResultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Score/Background/Score/Point").GetComponent<Text> (); 
				}
				if (eventResultParameter.bonus == null) {
					eventResultParameter.bonus = eventResultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Score/Background/Bonus/Point").GetComponent<Text> (); 
				}
				if (eventResultParameter.bonusCoursePoint == null) {
					eventResultParameter.bonusCoursePoint = eventResultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Score/Background/BonusCourse/Point").GetComponent<Text> (); 
				}
				if (eventResultParameter.total == null) {
					eventResultParameter.total = eventResultOffset.FindChild ("ResultInfo/GameResult/Offset/Results/Background/Score/Background/Total/Point").GetComponent<Text> (); 
				}
				if (eventResultParameter.newRecord == null) {
					eventResultParameter.newRecord = eventResultOffset.FindChild ("ResultInfo/GameResult/NewRecord"); 
				}
			
				if (eventResultParameter.character == null) {
					eventResultParameter.character = eventResultOffset.FindChild ("Character").GetComponent<Image> ();
				}
				if (eventResultParameter.charaBalloonText == null) {
					eventResultParameter.charaBalloonText = eventResultOffset.FindChild ("Character/Balloon/Text").GetComponent<Text> (); 
				}
			}
			//rankup
			if (rankupParameter.rankLevel == null) {
				// This and the following rank-up, level-up and bonus-parts lookups run in both
				// play modes, after the mode-specific block.
				rankupParameter.rankLevel = rankupOffset.FindChild ("Window/RankLevel").GetComponent<Text> ();                                  //rankLevel
			}
		
			// The three rank-up bonus slots share one layout: ItemN has an IconWindow/Icon image
			// and a ValueWindow/Text label, with N from 1 to 3.
			if (rankupParameter.itemImage_1 == null) {
				rankupParameter.itemImage_1 = rankupOffset.FindChild ("Window/Bonus/Item1/IconWindow/Icon").GetComponent<Image> ();            //item1Image
			}
			if (rankupParameter.itemText_1 == null) {
				rankupParameter.itemText_1 = rankupOffset.FindChild ("Window/Bonus/Item1/ValueWindow/Text").GetComponent<Text> ();               //item1text
			}
			if (rankupParameter.itemImage_2 == null) {
				rankupParameter.itemImage_2 = rankupOffset.FindChild ("Window/Bonus/Item2/IconWindow/Icon").GetComponent<Image> ();            //item2Image
			}
			if (rankupParameter.itemText_2 == null) {
				rankupParameter.itemText_2 = rankupOffset.FindChild ("Window/Bonus/Item2/ValueWindow/Text").GetComponent<Text> ();            //item2text
			}
			if (rankupParameter.itemImage_3 == null) {
				rankupParameter.itemImage_3 = rankupOffset.FindChild ("Window/Bonus/Item3/IconWindow/Icon").GetComponent<Image> ();            //item3Image
			}
			if (rankupParameter.itemText_3 == null) {
				rankupParameter.itemText_3 = rankupOffset.FindChild ("Window/Bonus/Item3/ValueWindow/Text").GetComponent<Text> ();             //item3text
			}
		
		
			if (rankupParameter.character == null) {
				rankupParameter.character = rankupOffset.FindChild ("Character").GetComponent<Image> ();		//character
			}
		
			//levelup
			if (levelupParameter.character == null) {
				levelupParameter.character = levelupOffset.FindChild ("Character").GetComponent<Image> ();			//Character
			}
			if (levelupParameter.car == null) {
				// FindChild matches names exactly, including case, so segments such as CarWIndow
				// here and before below must be spelled as the hierarchy names them.
				levelupParameter.car = levelupOffset.FindChild ("Window/LevelInfo/CarWIndow/Car").GetComponent<Image> ();				//Car
			}
			if (levelupParameter.level == null) {
				levelupParameter.level = levelupOffset.FindChild ("Window/LevelInfo/StatusWindow/BackGround/Level/After").GetComponent<Text> ();	//levelafter
			}
			if (levelupParameter.beforeLevel == null) {
				levelupParameter.beforeLevel = levelupOffset.FindChild ("Window/LevelInfo/StatusWindow/BackGround/Level/before").GetComponent<Text> ();	//levelbefor
			}
			if (levelupParameter.weight == null) {
				levelupParameter.weight = levelupOffset.FindChild ("Window/LevelInfo/StatusWindow/BackGround/Weight/Text").GetComponent<Text> ();	//weight
			}
			if (levelupParameter.maxSpeedChange == null) {
				// Each stat is looked up twice: once here through its ChangePram child and once
				// further down as a Text on the stat node itself, for example
				// GraphBackGround/MaxSpeed. Both the stat node and its ChangePram child must
				// therefore carry a Text component.
				levelupParameter.maxSpeedChange = levelupOffset.FindChild ("Window/LevelInfo/StatusWindow/GraphBackGround/MaxSpeed/ChangePram").GetComponent<Text> ();			//maxspeedChange
			}
			if (levelupParameter.speedChange == null) {
				levelupParameter.speedChange = levelupOffset.FindChild ("Window/LevelInfo/StatusWindow/GraphBackGround/Speed/ChangePram").GetComponent<Text> ();					//speedChange
			}
			if (levelupParameter.powerChange == null) {
				levelupParameter.powerChange = levelupOffset.FindChild ("Window/LevelInfo/StatusWindow/GraphBackGround/Power/ChangePram").GetComponent<Text> ();					//powerChange
			}
			if (levelupParameter.maxPowerChange == null) {
				levelupParameter.maxPowerChange = levelupOffset.FindChild ("Window/LevelInfo/StatusWindow/GraphBackGround/MaxPower/ChangePram").GetComponent<Text> ();			//maxPowerChange
			}
			if (levelupParameter.corneringChange == null) {
				levelupParameter.corneringChange = levelupOffset.FindChild ("Window/LevelInfo/StatusWindow/GraphBackGround/Cornering/ChangePram").GetComponent<Text> ();		//corneringChange
			}
			if (levelupParameter.fuelChange == null) {
				levelupParameter.fuelChange = levelupOffset.FindChild ("Window/LevelInfo/StatusWindow/GraphBackGround/Fuel/ChangePram").GetComponent<Text> ();				//fuelChange
			}
			if (levelupParameter.maxSpeedText == null) {
				levelupParameter.maxSpeedText = levelupOffset.FindChild ("Window/LevelInfo/StatusWindow/GraphBackGround/MaxSpeed").GetComponent<Text> ();			//maxspeedText
			}
			if (levelupParameter.speedText == null) {
				levelupParameter.speedText = levelupOffset.FindChild ("Window/LevelInfo/StatusWindow/GraphBackGround/Speed").GetComponent<Text> ();					//speedText
			}
			if (levelupParameter.powerText == null) {
				levelupParameter.powerText = levelupOffset.FindChild ("Window/LevelInfo/StatusWindow/GraphBackGround/Power").GetComponent<Text> ();					//powerText
			}
			if (levelupParameter.maxPowerText == null) {
				levelupParameter.maxPowerText = levelupOffset.FindChild ("Window/LevelInfo/StatusWindow/GraphBackGround/MaxPower").GetComponent<Text> ();			//maxPowerText
			}
			if (levelupParameter.corneringText == null) {
				levelupParameter.corneringText = levelupOffset.FindChild ("Window/LevelInfo/StatusWindow/GraphBackGround/Cornering").GetComponent<Text> ();		//corneringText
			}
			if (levelupParameter.fuelText == null) {
				levelupParameter.fuelText = levelupOffset.FindChild ("Window/LevelInfo/StatusWindow/GraphBackGround/Fuel").GetComponent<Text> ();				//fuelText
			}
			if (levelupParameter.graph == null) {
				// Stored as a bare Transform with no component lookup, unlike the stat Text fields
				// above it.
				levelupParameter.graph = levelupOffset.FindChild ("Window/LevelInfo/StatusWindow/GraphBackGround/Graph");				//Graph
			}
		
			//BonusParts
			if (bonusPartsParameter.WeekTitleTransform == null) {
				// Both title nodes are cached as Transforms, with no component lookup.
				bonusPartsParameter.WeekTitleTransform = bonusPartsOffset.FindChild ("Window/WeekTitle");
			}
			if (bonusPartsParameter.EventTitleTransform == null) {
				bonusPartsParameter.EventTitleTransform = bonusPartsOffset.FindChild ("Window/EventTitle");
			}
			// The bonus-parts panel has five icon slots, Item1 to Item5, against the rank-up
			// panel's three, and caches only their icons, with no value text.
			if (bonusPartsParameter.parts1 == null) {
				bonusPartsParameter.parts1 = bonusPartsOffset.FindChild ("Window/Bonus/Item1/IconWindow/Icon").GetComponent<Image> ();		//parts1
			}
			if (bonusPartsParameter.parts2 == null) {
				bonusPartsParameter.parts2 = bonusPartsOffset.FindChild ("Window/Bonus/Item2/IconWindow/Icon").GetComponent<Image> ();		//parts2
			}
			if (bonusPartsParameter.parts3 == null) {
				bonusPartsParameter.parts3 = bonusPartsOffset.FindChild ("Window/Bonus/Item3/IconWindow/Icon").GetComponent<Image> ();		//parts3
			}
			if (bonusPartsParameter.parts4 == null) {
				bonusPartsParameter.parts4 = bonusPartsOffset.FindChild ("Window/Bonus/Item4/IconWindow/Icon").GetComponent<Image> ();		//parts4
			}		
			if (bonusPartsParameter.parts5 == null) {
				bonusPartsParameter.parts5 = bonusPartsOffset.FindChild ("Window/Bonus/Item5/IconWindow/Icon").GetComponent<Image> ();		//parts5
			}		
			// Resets the share choice on every call, so a sendType set before InitParameter runs
			// is replaced by result.
			sendType = SendType.result;
		
			// These three level-up titles are rewritten on every call and depend on levelupOffset,
			// which the lookup near the top of this method provides.
			levelupOffset.FindChild ("Window/LevelInfo/LevelDetail/Stable/Title").GetComponent<Text> ().text = LabelUtils.GetLabel ("PlayResult_00030002");
			levelupOffset.FindChild ("Window/LevelInfo/LevelDetail/MaxSpeed/Title").GetComponent<Text> ().text = LabelUtils.GetLabel ("PlayResult_00030001");
			levelupOffset.FindChild ("Window/LevelInfo/LevelDetail/Fuel/Title").GetComponent<Text> ().text = LabelUtils.GetLabel ("PlayResult_00030003");
		}

		/// <summary>
		/// Posts the label chosen by sendType to Twitter. string.Format fills any {0} in the label
		/// with an empty string, so a label "Score! {0}" is posted as "Score! ". A label without
		/// placeholders is posted unchanged.
		/// </summary>
		public void SendTwitter ()
		{
			switch (sendType) {
			case SendType.result:				//结果
				SocialConnector.PostMessage (SocialConnector.ServiceType.Twitter, string.Format (LabelUtils.GetLabel ("PlayResult_00040001"), string.Empty));
				break;
			case SendType.newRecord:		//新记录
				SocialConnector.PostMessage (SocialConnector.ServiceType.Twitter, string.Format (LabelUtils.GetLabel ("PlayResult_00040002"), string.Empty));
				break;
			case SendType.rankup:			//升级
				SocialConnector.PostMessage (SocialConnector.ServiceType.Twitter, string.Format (LabelUtils.GetLabel ("PlayResult_00040003"), string.Empty));
				break;
			}

		}

		/// <summary>
		/// Same label choice and formatting as SendTwitter, posted to Facebook.
		/// </summary>
		public void SendFacebook ()
		{
			switch (sendType) {
			case SendType.result:				//结果
				SocialConnector.PostMessage (SocialConnector.ServiceType.Facebook, string.Format (LabelUtils.GetLabel ("PlayResult_00040001"), string.Empty));
				break;
			case SendType.newRecord:		//新记录
				SocialConnector.PostMessage (SocialConnector.ServiceType.Facebook, string.Format (LabelUtils.GetLabel ("PlayResult_00040002"), string.Empty));
				break;
			case SendType.rankup:			//升级
				SocialConnector.PostMessage (SocialConnector.ServiceType.Facebook, string.Format (LabelUtils.GetLabel ("PlayResult_00040003"), string.Empty));
				break;
			}
		}

		/// <summary>
		/// Same label choice and formatting as SendTwitter, posted to LINE.
		/// </summary>
		public void SendLine ()
		{
			switch (sendType) {
			case SendType.result:				//结果
				SocialConnector.PostMessage (SocialConnector.ServiceType.Line, string.Format (LabelUtils.GetLabel ("PlayResult_00040001"), string.Empty));
				break;
			case SendType.newRecord:		//新记录
				SocialConnector.PostMessage (SocialConnector.ServiceType.Line, string.Format (LabelUtils.GetLabel ("PlayResult_00040002"), string.Empty));
				break;
			case SendType.rankup:			//升级
				SocialConnector.PostMessage (SocialConnector.ServiceType.Line, string.Format (LabelUtils.GetLabel ("PlayResult_00040003"), string.Empty));
				break;
			}
		}

		/// <summary>
		/// Opens a fixed store page through Application.OpenURL; unlike the share methods, it
		/// ignores sendType.
		/// </summary>
		public void SendAppStore ()
		{
			Application.OpenURL ("https://store.example/app/sample-racing-app");
		}

	}
}
