/*
 * Fills a confirmation screen for combining parts. initComposeConfirmView looks up UI elements
 * under fixed paths of the compose-confirm canvas. It stores them in three holder objects (before,
 * after, middle) and in the button fields, then writes the localized captions. GetComposeInfo
 * reads master data and sums the experience the selected material parts give. From that it derives
 * the resulting level, gold cost, stat values and experience bars, and shows or hides buttons
 * depending on whether the user's gold covers the cost. initComposeConfirmView must run first,
 * because GetComposeInfo dereferences the fields it fills.
 */
using strange.extensions.mediation.impl;
using System;
using System.Text;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	/// <summary>
	/// Shared base for the compose-confirm view; the fields and holder classes it declares are
	/// filled by initComposeConfirmView and written by GetComposeInfo.
	/// </summary>
	public class PartsComposeConfirmBaseView : GarageBaseView
	{
		public PartsComposeConfirmBaseView ()
		{
		}

		/// <summary>
		/// Name, rarity, level, gold and weight references are looked up again on every call, while
		/// the stat texts, graph and buttons are only looked up while still null, so later calls
		/// keep the first references found.
		/// </summary>
		protected void initComposeConfirmView ()
		{
			//Fromパーツステータス情報領域
			var fromPartsObject = RootBaseModel.GaragePartComposeConfirmCanvas.FindChild ("Offset/BackGround/Contents/Windows/Image/Info/Before/BackGround/PartsInfo/");
			fromPartsStatus.partsName = fromPartsObject.FindChild ("Name/Text").GetComponent<Text> ();
			fromPartsStatus.RareStarts = fromPartsObject.FindChild ("Rare/Starts");
			fromPartsStatus.partsLevelValue = fromPartsObject.FindChild ("Level/Value").GetComponent<Text> ();
			fromPartsStatus.UserGold = fromPartsObject.FindChild ("Gold");
			fromPartsStatus.UserOwnGold = fromPartsObject.FindChild ("Gold/Value").GetComponent<Text> ();
			fromPartsStatus.partsWeight = fromPartsObject.FindChild ("Weight/Value").GetComponent<Text> ();

			// Each stat lookup follows the pattern "GraphBackGround/<Stat>/Pram" for the value,
			// while the caption Text sits on the "GraphBackGround/<Stat>" node itself.
			if (fromPartsStatus.speed == null) {
				fromPartsStatus.speed = fromPartsObject.FindChild ("GraphBackGround/Speed/Pram").GetComponent<Text> ();
			}

			if (fromPartsStatus.maxSpeed == null) {
				fromPartsStatus.maxSpeed = fromPartsObject.FindChild ("GraphBackGround/MaxSpeed/Pram").GetComponent<Text> ();
			}

			if (fromPartsStatus.power == null) {
				fromPartsStatus.power = fromPartsObject.FindChild ("GraphBackGround/Power/Pram").GetComponent<Text> ();
			}

			if (fromPartsStatus.maxPower == null) {
				fromPartsStatus.maxPower = fromPartsObject.FindChild ("GraphBackGround/MaxPower/Pram").GetComponent<Text> ();
			}

			if (fromPartsStatus.cornering == null) {
				fromPartsStatus.cornering = fromPartsObject.FindChild ("GraphBackGround/Cornering/Pram").GetComponent<Text> ();
			}

			if (fromPartsStatus.fuel == null) {
				fromPartsStatus.fuel = fromPartsObject.FindChild ("GraphBackGround/Fuel/Pram").GetComponent<Text> ();
			}

			if (fromPartsStatus.speedText == null) {
				fromPartsStatus.speedText = fromPartsObject.FindChild ("GraphBackGround/Speed").GetComponent<Text> ();
			}

			if (fromPartsStatus.maxSpeedText == null) {
				fromPartsStatus.maxSpeedText = fromPartsObject.FindChild ("GraphBackGround/MaxSpeed").GetComponent<Text> ();
			}

			if (fromPartsStatus.powerText == null) {
				fromPartsStatus.powerText = fromPartsObject.FindChild ("GraphBackGround/Power").GetComponent<Text> ();
			}

			if (fromPartsStatus.maxPowerText == null) {
				fromPartsStatus.maxPowerText = fromPartsObject.FindChild ("GraphBackGround/MaxPower").GetComponent<Text> ();
			}

			if (fromPartsStatus.corneringText == null) {
				fromPartsStatus.corneringText = fromPartsObject.FindChild ("GraphBackGround/Cornering").GetComponent<Text> ();
			}

			if (fromPartsStatus.fuelText == null) {
				fromPartsStatus.fuelText = fromPartsObject.FindChild ("GraphBackGround/Fuel").GetComponent<Text> ();
			}

			if (fromPartsStatus.graph == null) {
				fromPartsStatus.graph = fromPartsObject.FindChild ("GraphBackGround/Graph");
			}
			//To
			var ToPartsObject = RootBaseModel.GaragePartComposeConfirmCanvas.FindChild ("Offset/BackGround/Contents/Windows/Image/Info/After/BackGround/PartsInfo/");
			// Same lookups as the before panel, under the "After" node instead of "Before";
			// GetComposeInfo only writes into this panel.
			toPartsStatus.partsName = ToPartsObject.FindChild ("Name/Text").GetComponent<Text> ();
			toPartsStatus.RareStarts = ToPartsObject.FindChild ("Rare/Starts");
			toPartsStatus.partsLevelValue = ToPartsObject.FindChild ("Level/Value").GetComponent<Text> ();
			toPartsStatus.UserGold = ToPartsObject.FindChild ("Gold");
			toPartsStatus.UserOwnGold = ToPartsObject.FindChild ("Gold/Value").GetComponent<Text> ();
			toPartsStatus.partsWeight = ToPartsObject.FindChild ("Weight/Value").GetComponent<Text> ();

			if (toPartsStatus.speed == null) {
				toPartsStatus.speed = ToPartsObject.FindChild ("GraphBackGround/Speed/Pram").GetComponent<Text> ();
			}

			if (toPartsStatus.maxSpeed == null) {
				toPartsStatus.maxSpeed = ToPartsObject.FindChild ("GraphBackGround/MaxSpeed/Pram").GetComponent<Text> ();
			}

			if (toPartsStatus.power == null) {
				toPartsStatus.power = ToPartsObject.FindChild ("GraphBackGround/Power/Pram").GetComponent<Text> ();
			}

			if (toPartsStatus.maxPower == null) {
				toPartsStatus.maxPower = ToPartsObject.FindChild ("GraphBackGround/MaxPower/Pram").GetComponent<Text> ();
			}

			if (toPartsStatus.cornering == null) {
				toPartsStatus.cornering = ToPartsObject.FindChild ("GraphBackGround/Cornering/Pram").GetComponent<Text> ();
			}

			if (toPartsStatus.fuel == null) {
				toPartsStatus.fuel = ToPartsObject.FindChild ("GraphBackGround/Fuel/Pram").GetComponent<Text> ();
			}

			if (toPartsStatus.speedText == null) {
				toPartsStatus.speedText = ToPartsObject.FindChild ("GraphBackGround/Speed").GetComponent<Text> ();
			}

			if (toPartsStatus.maxSpeedText == null) {
				toPartsStatus.maxSpeedText = ToPartsObject.FindChild ("GraphBackGround/MaxSpeed").GetComponent<Text> ();
			}

			if (toPartsStatus.powerText == null) {
				toPartsStatus.powerText = ToPartsObject.FindChild ("GraphBackGround/Power").GetComponent<Text> ();
			}

			if (toPartsStatus.maxPowerText == null) {
				toPartsStatus.maxPowerText = ToPartsObject.FindChild ("GraphBackGround/MaxPower").GetComponent<Text> ();
			}

			if (toPartsStatus.corneringText == null) {
				toPartsStatus.corneringText = ToPartsObject.FindChild ("GraphBackGround/Cornering").GetComponent<Text> ();
			}

			if (toPartsStatus.fuelText == null) {
				toPartsStatus.fuelText = ToPartsObject.FindChild ("GraphBackGround/Fuel").GetComponent<Text> ();
			}

			if (toPartsStatus.graph == null) {
				toPartsStatus.graph = ToPartsObject.FindChild ("GraphBackGround/Graph");
			}
			//ComposeParts情報領域
			var midParsObject = RootBaseModel.GaragePartComposeConfirmCanvas.FindChild ("Offset/BackGround/Contents/Windows/Image/Info/PartDetail/");
			// Middle area; the two experience bar images are written at the end of GetComposeInfo.
			midPartStatus.ResourcesIcon = midParsObject.FindChild ("BackGround/ResourcesIcon").GetComponent<Image> ();
			midPartStatus.LimitInfo = midParsObject.FindChild ("LimitInfo");
			midPartStatus.LimitText = midParsObject.FindChild ("LimitInfo/Text").GetComponent<Text> ();
			midPartStatus.GoldInfoTitle = midParsObject.FindChild ("Title").GetComponent<Text> ();
			midPartStatus.GoldTitle = midParsObject.FindChild ("Title");
			midPartStatus.ArrowImage = midParsObject.FindChild ("Image");
			midPartStatus.expBarAfter = midParsObject.FindChild ("Exp/Back/After").GetComponent<Image> ();
			midPartStatus.expBarBefore = midParsObject.FindChild ("Exp/Back/Before").GetComponent<Image> ();

			//Button領域
			if (Buttons == null) {
				// Button references are fetched once and reused; GetComposeInfo toggles OKButton,
				// CancelKButton and MidCancelKButton.
				Buttons = RootBaseModel.GaragePartComposeConfirmCanvas.FindChild ("Offset/BackGround/Contents/Buttons").gameObject;
			}

			if (OKText == null) {
				OKText = RootBaseModel.GaragePartComposeConfirmCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Ok/Button/Text").GetComponent<Text> ();
			}

			if (CancelText == null) {
				CancelText = RootBaseModel.GaragePartComposeConfirmCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Cancel/Button/Text").GetComponent<Text> ();
			}

			if (OKButton == null) {
				OKButton = RootBaseModel.GaragePartComposeConfirmCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Ok");
			}

			if (MidCancelKButton == null) {
				MidCancelKButton = RootBaseModel.GaragePartComposeConfirmCanvas.FindChild ("Offset/BackGround/Contents/Buttons/MidCancel");
			}

			if (CancelKButton == null) {
				CancelKButton = RootBaseModel.GaragePartComposeConfirmCanvas.FindChild ("Offset/BackGround/Contents/Buttons/Cancel");
			}

			// Must come after the lookups above, since it writes into the caption Text objects
			// they assign.
			Initlanguage ();
		}

		/// <summary>
		/// Before and after panels get the same label key for each stat caption, so both sides read
		/// alike; CancelText is looked up but not labelled here.
		/// </summary>
		private void Initlanguage()
		{
			fromPartsStatus.maxSpeedText.text = LabelUtils.GetLabel( "Garage_00000049" );
			toPartsStatus.maxSpeedText.text = LabelUtils.GetLabel( "Garage_00000049" );

			fromPartsStatus.speedText.text = LabelUtils.GetLabel( "Garage_00000051" );
			toPartsStatus.speedText.text = LabelUtils.GetLabel( "Garage_00000051" );

			fromPartsStatus.maxPowerText.text = LabelUtils.GetLabel( "Garage_00000050" );
			toPartsStatus.maxPowerText.text = LabelUtils.GetLabel( "Garage_00000050" );

			fromPartsStatus.powerText.text = LabelUtils.GetLabel( "Garage_00000052" );
			toPartsStatus.powerText.text = LabelUtils.GetLabel( "Garage_00000052" );

			fromPartsStatus.corneringText.text = LabelUtils.GetLabel( "Garage_00000078" );
			toPartsStatus.corneringText.text = LabelUtils.GetLabel( "Garage_00000078" );

			fromPartsStatus.fuelText.text = LabelUtils.GetLabel( "Garage_00000054" );
			toPartsStatus.fuelText.text = LabelUtils.GetLabel( "Garage_00000054" );

			midPartStatus.GoldInfoTitle.text = LabelUtils.GetLabel( "Garage_00000030" );

			OKText.text = LabelUtils.GetLabel( "CommonButton_00000003" );
		}

		/// <summary>
		/// Works out the preview of the combined part from the base part and
		/// composeConfirmModel.selctPartsList, and writes it into the after panel, buttons and
		/// experience bars; it also sets maxLevel and CostMatGold.
		/// </summary>
		protected void GetComposeInfo(GaragePartComposeModel composeConfirmModel, AllParts BasePart)
		{
			int ComposeExp = 0;
			int PartsLevel = 0;
			PartsComposeParam _partsComposeParam = HomeManageSingleton.Instance ().homeManageModel.masterModel.partsComposeParam;
			List<RarityInfo> _rarityParam = _partsComposeParam.partsRarityList;
			List<LvUpInfo> _lvupInfoParam = _partsComposeParam.partsLvUpList;

			// Needs an entry in the rarity list whose rarity equals the base part's rarity.
			maxLevel = _rarityParam.FirstOrDefault (x => x.rarity == BasePart.rarity).maxLevel;

			foreach (AllParts _allpart in composeConfirmModel.selctPartsList) {
				// A material with a non-zero masterType gives a fixed amount (650, 2800 or 10000
				// for types 1 to 3, 0 for others), and 1.25 times that if its type matches the
				// base part; e.g. type 2 matching gives 3500, while type 1 matching gives 812.5,
				// which Math.Round rounds to the even 812.
				if (_allpart.masterType != 0) {
					int PointComposeExp = 0;
					if (_allpart.masterType == 1) {
						PointComposeExp = 650;
					} else if (_allpart.masterType == 2) {
						PointComposeExp = 2800;
					} else if (_allpart.masterType == 3) {
						PointComposeExp = 10000;
					}
					if (_allpart.type == BasePart.type) {
						ComposeExp += Convert.ToInt32( Math.Round( 1.25 * PointComposeExp));
					} else {
						ComposeExp += PointComposeExp;
					}
				} else {
					// A material with masterType 0 gives upBaseExp of its rarity times its level,
					// and 1.25 times that, rounded, when it has the same partsId as the base; e.g.
					// upBaseExp 100 at level 3 gives 300, or 375 for the same partsId.
					foreach (RarityInfo _rarityInfo in _rarityParam) {
						if (_rarityInfo.rarity == _allpart.rarity) {
							if (_allpart.partsId == BasePart.partsId) {
								ComposeExp += Convert.ToInt32( Math.Round( 1.25 * _rarityInfo.upBaseExp * _allpart.level ) );
							} else {
								ComposeExp += _rarityInfo.upBaseExp * _allpart.level;
							}
						}
					}
				}
			}

			// Experience the base part would have after combining.
			int ProbTotalExp = BasePart.exp + ComposeExp;
			// The max level for the base rarity, minus one, is used as an index into the level-up
			// list; that entry's totalExp is the cap.
			int maxLevelIndex = partsMaxLevelDic[BasePart.rarity] - 1;
			int maxLevelExp = _lvupInfoParam [maxLevelIndex].totalExp;

			// Cost is 150 per base level for each selected material; a level 4 base with 3
			// materials costs 4 * 150 * 3 = 1800.
			CostMatGold = (BasePart.level * 150) * composeConfirmModel.selctPartsList.Count;

			// Finds the pair of adjacent entries whose totalExp values enclose the new total and
			// takes the lower entry's level; with totals 0, 100, 250 and a new total of 120 the
			// match is at i = 2, giving entry 1's level. Because both bounds are inclusive, a
			// total equal to a boundary also matches the next pair, and the later iteration wins.
			// Reaching the cap sets maxLevel and stops; if nothing matches, the level stays 0.
			for (int i = 1; i < _lvupInfoParam.Count; i++) {
				int LowTotalExp = _lvupInfoParam [i - 1].totalExp; // 下段部の発動経験値
				int HighTotalExp = _lvupInfoParam [i].totalExp; // 上段部の発動経験値
				//合成後パーツレベル
				if (LowTotalExp <= ProbTotalExp && ProbTotalExp <= HighTotalExp) {
					PartsLevel = _lvupInfoParam [i - 1].level;
				}
				//合成経験値値が上限を超えてしまった場合の判定
				if (ProbTotalExp >= maxLevelExp) {
					PartsLevel = maxLevel;
					break;
				}
			}
			// Gold left after paying, shown in the after panel even when negative.
			int FromGold = HomeManageSingleton.Instance ().homeManageModel.profileInfo.userGold - CostMatGold;
			//所持Gold値が足りてなければ、マイナス表記にして、メッセージボックスを表示させる。
			if (FromGold < 0) {
				// When short of gold, the remainder is shown in red and only MidCancel stays
				// visible. A lack dialog opens with OnShopStart as its callback, after the shop
				// change type is set.
				toPartsStatus.UserOwnGold.text = FromGold.ToString ();
				toPartsStatus.UserOwnGold.color = Color.red;
				ComponentUtils.SetActiveTransform( MidCancelKButton, true);
				ComponentUtils.SetActiveTransform( CancelKButton, false);
				ComponentUtils.SetActiveTransform( OKButton, false);

				var message = LabelUtils.GetLabel( "Gacha_00000014" );
				var lest_item = LabelUtils.GetLabel( "CommonName_00000002" );
				HomeManageSingleton.Instance().shopConfirmParam.firstShopChangeType = 2;
				NavigationDialogUtils.OpenCustomLackMessageBox( CustomLackDialogUtils.LackType.gold, string.Format(message,lest_item), RootBaseModel.GaragePartComposeConfirmCanvas, OnShopStart );
			} else {
				// Enough gold: OK and Cancel are shown and MidCancel hidden.
				toPartsStatus.UserOwnGold.text = FromGold.ToString ();
				ComponentUtils.SetActiveTransform( MidCancelKButton, false);
				ComponentUtils.SetActiveTransform( CancelKButton, true);
				ComponentUtils.SetActiveTransform( OKButton, true);
			}

			// Shown as "level/max", e.g. "7/20".
			toPartsStatus.partsLevelValue.text = PartsLevel + "/" + maxLevel;

			// Each stat after combining is the base value plus its per-level coefficient times the
			// new level; note that speed uses maxSpeed, max speed uses maxTapSpeed, and power uses
			// accelerate.
			double after_speed = BasePart.maxSpeed + BasePart.cvMaxSpeed * PartsLevel;
			double after_maxSpeed = BasePart.maxTapSpeed + BasePart.cvMaxTapSpeed * PartsLevel;
			double after_power = BasePart.accelerate + BasePart.cvAccelerate * PartsLevel;
			double after_maxPower = BasePart.maxTapAccelerate + BasePart.cvMaxTapAccelerate * PartsLevel;
			double after_weight = BasePart.weight + BasePart.cvWeight * PartsLevel;
			double after_fuel = BasePart.batteryFuel + BasePart.cvBatteryFuel * PartsLevel;
			double after_comering = BasePart.cornering + BasePart.cvCornering * PartsLevel;

			toPartsStatus.partsWeight.text = after_weight.ToString();

			// Stats at or below zero are replaced by fixed floor values before going to the graph,
			// and the limits are constants; SetGraphShow runs only after every field is set.
			GarageGraphView ToGraphView = toPartsStatus.graph.GetComponent<GarageGraphView> ();
			ToGraphView.speed = (float)(after_speed <= 0 ? 1.25 : after_speed);
			ToGraphView.maxSpeed = (float)(after_maxSpeed <= 0 ? 1.25 : after_maxSpeed);
			ToGraphView.power = (float)(after_power <= 0 ? 1.25 : after_power);
			ToGraphView.maxPower = (float)(after_maxPower <= 0 ? 1.25 : after_maxPower);
			ToGraphView.cornering = (float)(after_comering <= 0 ? 1.5 : after_comering);
			ToGraphView.fuel = (float)(after_fuel <= 0 ? 66.25 : after_fuel);
			ToGraphView.maxSpeedLimit = 25.0f;
			ToGraphView.speedLimit = 25.0f;
			ToGraphView.powerLimit = 25.0f;
			ToGraphView.maxPowerLimit = 25.0f;
			ToGraphView.corneringLimit = 30.0f;
			ToGraphView.fuelLimit = 1325.0f;
			ToGraphView.SetGraphShow ();

			//各パラメーターの前後ステータス値計算
			SetChangeParm((float)(BasePart.maxSpeed + BasePart.cvMaxSpeed * BasePart.level), (float)after_speed, toPartsStatus.speed, toPartsStatus.speedText);
			// The before value uses the same formula with the current level; SetChangeParm colours
			// the value and caption by comparing it with the after value.
			SetChangeParm((float)(BasePart.maxTapSpeed + BasePart.cvMaxTapSpeed * BasePart.level), (float)after_maxSpeed, toPartsStatus.maxSpeed, toPartsStatus.maxSpeedText);
			SetChangeParm((float)(BasePart.accelerate + BasePart.cvAccelerate * BasePart.level), (float)after_power, toPartsStatus.power, toPartsStatus.powerText);
			SetChangeParm((float)(BasePart.maxTapAccelerate + BasePart.cvMaxTapAccelerate * BasePart.level), (float)after_maxPower, toPartsStatus.maxPower, toPartsStatus.maxPowerText);
			SetChangeParm((float)(BasePart.cornering + BasePart.cvCornering * BasePart.level), (float)after_comering, toPartsStatus.cornering, toPartsStatus.corneringText);
			SetChangeParm((float)(BasePart.batteryFuel + BasePart.cvBatteryFuel * BasePart.level), (float)after_fuel, toPartsStatus.fuel, toPartsStatus.fuelText);

			//EXPバーのFillAmount計算と設定
			float BeforeExpRate = 0.0f;
			// The before bar is exp over the totalExp at the index equal to the current level, or
			// over the cap when already at max level. The after bar is full if the level rises,
			// and otherwise uses the same ratio with the new total; e.g. exp 50 over 200 fills
			// 0.25. Both are clamped to 0..1 for fillAmount.
			float AfterExpRate = 0.0f;

			if (BasePart.level >= maxLevel) {
				BeforeExpRate = (float) BasePart.exp / (float) maxLevelExp;
			} else {
				BeforeExpRate = (float) BasePart.exp / (float) _lvupInfoParam [BasePart.level].totalExp;
			}
			if (PartsLevel > BasePart.level) {
				AfterExpRate = 1f;
			} else if (PartsLevel >= maxLevel) {
				AfterExpRate = (float)ProbTotalExp / (float) maxLevelExp;
			} else {
				AfterExpRate = (float) ProbTotalExp / (float) _lvupInfoParam [PartsLevel].totalExp;
			}

			BeforeExpRate = Mathf.Clamp (BeforeExpRate, 0f, 1f);
			AfterExpRate = Mathf.Clamp (AfterExpRate, 0f, 1f);

			midPartStatus.expBarBefore.fillAmount = BeforeExpRate;
			midPartStatus.expBarAfter.fillAmount = AfterExpRate;
		}

		/// <summary>
		/// Colours both the value and its caption red when the stat drops, green when it rises and
		/// white when unchanged; only the after value is written as text.
		/// </summary>
		private void SetChangeParm(float before, float after, Text obj, Text title)
		{
			StringBuilder sb = new StringBuilder ();

			if (before > after) {
				obj.color = Color.red;
				title.color = Color.red;
			} else if (before < after) {
				obj.color = Color.green;
				title.color = Color.green;
			} else {
				obj.color = Color.white;
				title.color = Color.white;
			}

			obj.text = sb.Append (after.ToString ()).ToString ();
		}
			
		/// <summary>
		/// Runs as the lack-dialog callback. The reset flag is set only around
		/// GarageViewResetFromShop so the reset can see where it came from, then goes back to None.
		/// The request flag and car change are cleared before dispatching "LoadHomeShop" and
		/// HomeBack, which the mediator listens for on the view's dispatcher.
		/// </summary>
		public void OnShopStart()
		{
			GarageViewResetFlag = GarageResetFromShop.FromPartsComposeConfirm;
			GarageViewResetFromShop();
			GarageViewResetFlag = GarageResetFromShop.None;
			HomeBaseView.DbRequestIng = false;
			HomeManageSingleton.Instance().GarageCarChange.Reset();
			dispatcher.Dispatch( "LoadHomeShop" );
			dispatcher.Dispatch( HomeEvent.HomeBack, HomeSceneEvent.None );

		}

		/// <summary>
		/// References for one panel (before or after); the weight field is not assigned in
		/// initComposeConfirmView, the weight value goes to partsWeight.
		/// </summary>
		[Serializable]
		protected class ComposeStatusInfo
		{
			public Text partsName;
			public Transform RareStarts;
			public Text partsLevelValue;

			public Transform UserGold;
			public Text UserOwnGold;
			public Text partsWeight;
			public Text speed;
			public Text maxSpeed;
			public Text power;
			public Text maxPower;
			public Text weight;
			public Text fuel;
			public Text cornering;
			public Text speedText;
			public Text maxSpeedText;
			public Text powerText;
			public Text maxPowerText;
			public Text fuelText;
			public Text corneringText;
			public Transform graph;
		}

		/// <summary>
		/// References for the middle area between the two panels.
		/// </summary>
		protected class ComposeConfirmInfo
		{
			public Text GoldInfoTitle;
			public Image ResourcesIcon;
			public Transform LimitInfo;
			public Text LimitText;
			public Image expBarAfter;
			public Image expBarBefore;
			public Transform ArrowImage;
			public Transform GoldTitle;
		}

		/// <summary>
		/// Created up front so initComposeConfirmView can assign into them directly.
		/// </summary>
		protected ComposeStatusInfo fromPartsStatus = new ComposeStatusInfo ();
		protected ComposeStatusInfo toPartsStatus = new ComposeStatusInfo ();
		protected ComposeConfirmInfo midPartStatus = new ComposeConfirmInfo ();

		protected GameObject Buttons;
		protected Text OKText;
		protected Text CancelText;
		protected Transform OKButton;
		protected Transform MidCancelKButton;
		protected Transform CancelKButton;
		/// <summary>
		/// Both are set by GetComposeInfo and stay 0 until it runs.
		/// </summary>
		protected int maxLevel = 0;
		protected int CostMatGold = 0;
	}
}
