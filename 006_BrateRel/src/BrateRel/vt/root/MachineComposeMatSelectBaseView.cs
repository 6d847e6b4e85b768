/*
 * Backs the compose material selection screen. It finds its UI elements on the compose canvases,
 * previews the exp and gold cost of composing the selected machines into a base machine, and
 * returns to the garage machine list. initMachineComposeView has to run before GetComposeGold,
 * because GetComposeGold writes to getExp and consumptionGold, and those are only filled in by the
 * path lookups in initMachineComposeView. GetComposeGold reads the compose master tables, the
 * machine list and the player's gold from HomeManageSingleton. It adds up the exp of each selected
 * machine, takes the gold cost from the base level, and turns the cost red when it is more than
 * the player has.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;

namespace BrateRel.vt.root {
	public class MachineComposeMatSelectBaseView : BaseGarageMachineListView {

		[Serializable]
		protected class BaseItemInfo {
			public Image icon;	
			public string baseMachineId;
		}
		[SerializeField]
		protected BaseItemInfo MainMachineItem = new BaseItemInfo ();

		protected Text possessionAmount;										// プレイヤー所持G
		protected Text consumptionGold;											// 消費ゴールド
		protected Text getExp;													// 獲得Exp

		public GameObject MachineBaseButton;
		public Transform MainMachineLevel;										// コンセプトマシンレベル
		public Transform MainMachineRare;										// コンセプトマシンレア度
		public Transform MainMachineName;										// コンセプトマシン名前
		public Transform MatselectNoMachine;									// コンポーズマシンなし
		public Transform ScrollView;											// マシンSkeleton,スクロールビュー

		public Transform sortButton;
		public Transform closeButton;

		protected Transform machineTitle;										// タイトル

		public Transform ComposeAnimation;
		public Image BaseParts;
		/// <summary>
		/// SubParts and subStar have ten slots each, matching the children Sub0 to Sub9 that
		/// initMachineComposeView looks up under ComposeAnimation; its loops index exactly ten
		/// entries.
		/// </summary>
		public Image[] SubParts = new Image[10];
		public string[] subId = new string[10];

		public Transform[] subStar = new Transform[10];
		public int[] subType = new int[10];

		/// <summary>
		/// Each reference is searched by path only while it is still null, so references set in the
		/// Inspector take precedence and repeated calls skip the lookups. possessionAmount and
		/// composeMatMachine.holdNumber resolve to the same Text, and MatselectNoMachine and
		/// SelectNoMachine resolve to the same Transform.
		/// </summary>
		protected void initMachineComposeView () {
			if (MainMachineItem.icon == null) {												// コンセプトマシンアイコン
				MainMachineItem.icon = RootBaseModel.GarageCarComposMatSelectCanvas
					.FindChild("Offset/BackGround/Center/MainCarWindow/BackGround/Mask/Icon").GetComponent<Image>();
			}
			if (possessionAmount == null) {													// 所持ゴールド数
				possessionAmount = RootBaseModel.GarageCarComposMatSelectCanvas
					.FindChild("Offset/BackGround/Center/ScrollCarWindow/BackGround/HoldNumber/Text").GetComponent<Text>();
			}
			if (consumptionGold == null) {													// 消費ゴールド数
				consumptionGold = RootBaseModel.GarageCarComposMatSelectCanvas
					.FindChild("Offset/BackGround/Bottom/Window/PayGold/Gold").GetComponent<Text>();
			}
			if (getExp == null) {															// 獲得経験値
				getExp = RootBaseModel.GarageCarComposMatSelectCanvas
					.FindChild("Offset/BackGround/Bottom/Window/GetExp/Value").GetComponent<Text>();
			}
			if (MainMachineLevel == null) {													// コンセプトマシンレベル
				MainMachineLevel = RootBaseModel.GarageCarComposMatSelectCanvas.FindChild("Offset/BackGround/Center/MainCarWindow/BackGround/Mask/Level/Value");
			}
			if (MainMachineRare == null) {													// コンセプトマシンレア度 
				MainMachineRare = RootBaseModel.GarageCarComposMatSelectCanvas.FindChild("Offset/BackGround/Center/MainCarWindow/BackGround/Mask/Rare/Starts");
			}
			if (MainMachineName == null) {													// コンセプトマシン名前
				MainMachineName = RootBaseModel.GarageCarComposMatSelectCanvas.FindChild("Offset/BackGround/Center/MainCarWindow/BackGround/Mask/Name/Text");
			}
			if (MatselectNoMachine == null) {												// コンポーズマシン選択なし
				MatselectNoMachine = RootBaseModel.GarageCarComposMatSelectCanvas.FindChild("Offset/BackGround/Center/ScrollCarWindow/BackGround/NoMachine");
			}
			if (ScrollView == null) {														// Scrollビュー
				ScrollView = RootBaseModel.GarageCarComposMatSelectCanvas.FindChild("Offset/BackGround/Center/ScrollCarWindow/BackGround/CarsScrollView");
			}
			if (composeMatMachine.holdNumber == null) {										// 所持数
				composeMatMachine.holdNumber = RootBaseModel.GarageCarComposMatSelectCanvas
					.FindChild("Offset/BackGround/Center/ScrollCarWindow/BackGround/HoldNumber/Text").GetComponent<Text>();
			}
			if (SelectComposeMatMachineData == null) {										// 選択中マシンのChild
				SelectComposeMatMachineData = RootBaseModel.GarageCarComposMatSelectCanvas.FindChild("Offset/BackGround/Center/ScrollCarWindow/BackGround/CarsScrollView/SelectCarsData");
			}
			if (composeMatMachine.sortButtonText == null) {									// ソートボタンレベル
				composeMatMachine.sortButtonText = RootBaseModel.GarageCarComposMatSelectCanvas
					.FindChild("Offset/Top/TabSorting/Text").GetComponent<Text>();
			}
			if (composeMatMachine.exeButtonText == null) {									// コンポーズ確認　
				composeMatMachine.exeButtonText = RootBaseModel.GarageCarComposMatSelectCanvas
					.FindChild("Offset/BackGround/Center/MainCarWindow/BackGround/ComposeButton/Text").GetComponent<Text>();
			}
			if (composeMatMachine.levelText == null) {										// コンセプトマシンレベル
				composeMatMachine.levelText = RootBaseModel.GarageCarComposMatSelectCanvas
					.FindChild("Offset/BackGround/Center/MainCarWindow/BackGround/Mask/Level/Title").GetComponent<Text>();
			}
			if (composeMatMachine.payGoldText == null) {									// ゴールド消費　所持GOLD
				composeMatMachine.payGoldText = RootBaseModel.GarageCarComposMatSelectCanvas
					.FindChild("Offset/BackGround/Bottom/Window/PayGold/Title").GetComponent<Text>();
			}
			if (composeMatMachine.getExpText == null) {										// 獲得経験値数
				composeMatMachine.getExpText = RootBaseModel.GarageCarComposMatSelectCanvas
					.FindChild("Offset/BackGround/Bottom/Window/GetExp/Title").GetComponent<Text>();
			}
			if (sortButton == null) {														// ソートボタン
				sortButton = RootBaseModel.GarageCarComposMatSelectCanvas.FindChild("Offset/Top/TabSorting");
			}
			if (machineTitle == null) {														// タイトル
				machineTitle = RootBaseModel.GarageCarComposMatSelectCanvas.FindChild("Offset/Top/Title/Car");
			}
			if (closeButton == null) {														// Closeボタン
				closeButton = RootBaseModel.GarageCarComposMatSelectCanvas.FindChild("Offset/BackGround/CloseButton");
			}
			if (SelectNoMachine == null) {													// 未選択文字
				SelectNoMachine = RootBaseModel.GarageCarComposMatSelectCanvas.FindChild("Offset/BackGround/Center/ScrollCarWindow/BackGround/NoMachine");
			}
 
			// コンポーズ合成アニメーション
			if (ComposeAnimation == null) {													// コンポーズ合成アニメーションRoot
				// This root sits on the compose result canvas, not on the selection canvas. It
				// must be resolved before BaseParts, SubParts and subStar, because those are
				// searched beneath it.
				ComposeAnimation = RootBaseModel.GarageComposeResultCanvas.FindChild("Offset/ComposeAnimation");
			}

			if (BaseParts == null) {														// コンポーズベース
				BaseParts = ComposeAnimation.FindChild ("BaseItem").GetComponent<Image> ();
			}
			for (int i = 0; i < 10; i++) {													// コンポーズサブ
				if (SubParts[i] == null) {
					SubParts[i] = ComposeAnimation.FindChild ("SubItem/Sub" + i).GetComponent<Image> ();
				}
			}
			for (int i = 0; i < 10; i++) {													// コンポーズサブ星表示欄
				if (subStar[i] == null) {
					subStar[i] = ComposeAnimation.FindChild ("SubStars/Sub" + i);
				}
			}

			// These label texts are fetched again on every call, unlike the null-guarded lookups
			// above.
			setButtonText = LabelUtils.GetLabel ("Garage_00000015");
			selectButtonText = LabelUtils.GetLabel ("Garage_00000056");
			detailButtonText = LabelUtils.GetLabel ("Garage_00000014");
		}

		/// <summary>
		/// Works out the exp that composeParam.selectedUniqueId would give BaseMachine and the gold
		/// the compose costs, then writes both to the screen. It also finds the level and the
		/// fraction of that level the combined exp would reach, but keeps them only in locals.
		/// </summary>
		protected void GetComposeGold(GarageComposeParam composeParam, AllMachine BaseMachine) {
			float upper = 0f;
			int resultLevel = 0;
			int maxExp = 0;
			int minExp = 0;
			int sumExp = 0;
			int totalSellExp = 0;
			int addSellExp = 0;
			int totalPayGold = 0;

			int resultExp = BaseMachine.exp;
			int baseLevel = BaseMachine.level;

			MachineComposeParam m = HomeManageSingleton.Instance ().homeManageModel.masterModel.machineComposeParam;
			List<RarityInfo> rarityInfo = m.machineRarityList;
			List<LvUpInfo> machineLvUpList = m.machineLvUpList;

			List<AllMachine> carComposableList = new List<AllMachine> ();
			// The list keeps one entry per selected id, in selection order and with duplicates, so
			// an id selected twice adds its exp and its gold cost twice.
			foreach (var uuid in composeParam.selectedUniqueId) {
				AllMachine allMachines = HomeManageSingleton.Instance ().homeManageModel.homeCarModelInfo.allMachineList
					.FirstOrDefault (x => x.uniqueId == uuid);
				carComposableList.Add (allMachines);
			}
			foreach (var thisCar in carComposableList) {							// コンポーズ合成EXP計算
				// For masterType 0, each rarity entry that matches the material adds upBaseExp
				// times the material's level. A material with the base's machineId gets 1.25 times
				// that amount. Math.Round on a double rounds halves to even: upBaseExp 10 at level
				// 3 gives 37.5, which rounds to 38, while level 1 gives 12.5, which rounds to 12.
				// Types 1 to 3 add fixed amounts, and any other type adds nothing.
				if (thisCar.masterType == 0) {
					foreach (var rarLvup in rarityInfo) {
						if (rarLvup.rarity == thisCar.rarity) {
							if (thisCar.machineId == BaseMachine.machineId) {
								// コンセプトマシンコンポーズの場合補正値			 
                                addSellExp += Convert.ToInt32(Math.Round(rarLvup.upBaseExp * thisCar.level * 1.25));
							} else {
								addSellExp += rarLvup.upBaseExp * thisCar.level;
							}
						}
					}
				} else if (thisCar.masterType == 1) {
					addSellExp += 650;
				} else if (thisCar.masterType == 2) {
					addSellExp += 2800;
				} else if (thisCar.masterType == 3) {
					addSellExp += 10000;
				}
			}
			// 現在のexp + 加算exp
			maxExp = resultExp + addSellExp;
			// 現在のレベル * 150 * 合成する機体数
			totalPayGold = baseLevel * 150 * carComposableList.Count;

			// レベルがいくつになるかを求める
			for (int j = 1; j < machineLvUpList.Count; j++) {						// Lvは１からスタート(0はLvUpデーターなので)
				// Row j-1's totalExp and row j's totalExp bound one level range. The loop has no
				// break, so a maxExp that lies exactly on a boundary matches two ranges and the
				// later match is kept. When no range matches, resultLevel and upper stay 0.
				minExp = machineLvUpList[j-1].totalExp;
				sumExp = machineLvUpList[j].totalExp;
				if (minExp <= maxExp && maxExp <= sumExp) {
				resultLevel = machineLvUpList[j-1].level;
				// パーセントを求めるには小数で出す必要がある
				upper = (maxExp - minExp) * 1.0f / (sumExp - minExp);
					// upper is how far maxExp sits through its range: with minExp 100, sumExp 300
					// and maxExp 250 it is 0.75. Formatting with "0.00" and parsing back keeps two
					// decimals, so 0.6666 becomes 0.67.
					upper = Convert.ToSingle (upper.ToString ("0.00"));
				}
			}

			// Only the exp added by the materials is shown, not the base's current exp.
			getExp.text = (addSellExp).ToString ();												// 獲得経験値
			int playerGold = HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold;		// プレイヤー所持ゴールド
			// For example, a base at level 4 composed with three materials costs 4 * 150 * 3 =
			// 1800 and is shown as 1800G.
			consumptionGold.text  = (totalPayGold).ToString () + "G";							// 消費ゴールド文字表示
			consumptionGold.color = totalPayGold > playerGold ? Color.red : Color.white;			// 消費ゴールドがプレイヤー所持ゴールドより大きかったら赤文字
		}
		/// <summary>
		/// Finds GarageMachineMainSelectView under GarageViewRoot and sets its selection model's
		/// list to the whole allMachineList. It then resets that view with the updated model.
		/// </summary>
		protected void GarageMachineListBack() {
			GarageMachineMainSelectView mainCarSelectView = RootBaseModel.GarageViewRoot.FindChild("GarageSelectView").GetComponent<GarageMachineMainSelectView>();
			GarageMachineSelectModel garageCarSelectModel = mainCarSelectView.GetCarSelectedInfo();
			garageCarSelectModel.garageMachineList = HomeManageSingleton.Instance ().homeManageModel.homeCarModelInfo.allMachineList;
			mainCarSelectView.ResetGarageSelectView(garageCarSelectModel);
		}
	}

}
