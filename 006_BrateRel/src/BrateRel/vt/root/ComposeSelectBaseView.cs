/*
 * Drives the parts-compose selection screen: it finds the screen's widgets, prices a compose from
 * the chosen material parts, and can send the player back to the parts list. initComposeView must
 * run before GetComposeGold, because GetComposeGold writes to the getExp and consumptionGold
 * labels that initComposeView looks up. Both read shared game state from HomeManageSingleton: the
 * master compose tables, the owned parts list and the player's gold.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrateRel.vt.root {
	public class ComposeSelectBaseView : BaseGaragePartsListView {

		[System.Serializable]
		protected class BaseItemInfo {
			public Image icon;
			public string basePartsId;
		}

		[SerializeField]
		protected BaseItemInfo MainPartsItem = new BaseItemInfo();
		public GameObject PartsBaseButton;

		public Transform MainPartsLevel;
		public Transform MainPartsRare;
		public Transform MainPartsName;

		protected Transform materialListPanel;

		public Transform ScrollView;
		public Transform sortButton;
		public Transform closeButton;
		public Transform selectNoParts;

		protected Text possessionAmount;
		protected Text consumptionGold;
		protected Text getExp;

		protected Transform partTitle;


		/// <summary>
		/// <para>合成ビューの初期化処理です</para>
		/// </summary>
		protected void initComposeView() {

			// Each reference is looked up under GarageComposeSelectCanvas only while it is still
			// null, so values set in the inspector are kept and later calls do no lookups.
			// possessionAmount and holdNumber resolve to the same Text, and materialListPanel and
			// SelectPartData resolve to the same Transform.
			if(MainPartsItem.icon == null) {
				MainPartsItem.icon = RootBaseModel.GarageComposeSelectCanvas.FindChild("Offset/BackGround/Center/MainPartsWindow/BackGround/Mask/Icon").GetComponent<Image>();
			}

			if(materialListPanel == null) {
				materialListPanel = RootBaseModel.GarageComposeSelectCanvas.FindChild("Offset/BackGround/Center/ScrollPartsWindow/BackGround/PartsScrollView/SelectPartsData");
			}

			if(possessionAmount == null) {
				possessionAmount = RootBaseModel.GarageComposeSelectCanvas.FindChild("Offset/BackGround/Center/ScrollPartsWindow/BackGround/HoldNumber/Text").GetComponent<Text>();
			}

			if(consumptionGold == null) {
				consumptionGold = RootBaseModel.GarageComposeSelectCanvas.FindChild("Offset/BackGround/Bottom/Window/PayGold/Gold").GetComponent<Text>();
			}

			if(getExp == null) {
				getExp = RootBaseModel.GarageComposeSelectCanvas.FindChild("Offset/BackGround/Bottom/Window/GetExp/Value").GetComponent<Text>();
			}

			// holdNumber, SelectPartData and sortButtonText are not declared in this class, so
			// they come from BaseGaragePartsListView.
			if(holdNumber == null) {
				holdNumber = RootBaseModel.GarageComposeSelectCanvas.FindChild("Offset/BackGround/Center/ScrollPartsWindow/BackGround/HoldNumber/Text").GetComponent<Text>();
			}
			if(MainPartsLevel == null) {
				MainPartsLevel = RootBaseModel.GarageComposeSelectCanvas.FindChild("Offset/BackGround/Center/MainPartsWindow/BackGround/Mask/Level/Value");
			}

			if(MainPartsRare == null) {
				MainPartsRare = RootBaseModel.GarageComposeSelectCanvas.FindChild("Offset/BackGround/Center/MainPartsWindow/BackGround/Mask/Rare/Starts");
			}

			if(MainPartsName == null) {
				MainPartsName = RootBaseModel.GarageComposeSelectCanvas.FindChild("Offset/BackGround/Center/MainPartsWindow/BackGround/Mask/Name/Text");
			}

			if(ScrollView == null) {
				ScrollView = RootBaseModel.GarageComposeSelectCanvas.FindChild("Offset/BackGround/Center/ScrollPartsWindow/BackGround/PartsScrollView");
			}

			if(SelectPartData == null) {
				SelectPartData = RootBaseModel.GarageComposeSelectCanvas.FindChild("Offset/BackGround/Center/ScrollPartsWindow/BackGround/PartsScrollView/SelectPartsData");
			}

			if(sortButton == null) {
				sortButton = RootBaseModel.GarageComposeSelectCanvas.FindChild("Offset/Top/TabSorting");
			}

			if(partTitle == null) {
				partTitle = RootBaseModel.GarageComposeSelectCanvas.FindChild("Offset/Top/Title/Part");
			}

			if(sortButtonText == null) {
				sortButtonText = RootBaseModel.GarageComposeSelectCanvas.FindChild("Offset/Top/TabSorting/Text").GetComponent<Text>();
			}

			if(closeButton == null) {
				closeButton = RootBaseModel.GarageComposeSelectCanvas.FindChild("Offset/BackGround/CloseButton");
			}
			
			if(selectNoParts == null) {
                selectNoParts = RootBaseModel.GarageComposeSelectCanvas.FindChild("Offset/BackGround/Center/ScrollPartsWindow/BackGround/NoPart");
            }
		}

		/// <summary>
		/// <para>強化での所持ゴールドの処理</para>
		/// </summary>
		protected void GetComposeGold(GarageComposeParam composeParam, AllParts BasePart) {

			int exp = 0;               // 強化後のレベル
			int gainExp = 0;           // 素材から獲得するEXP

			float overExp = 0;           // 余りのEXP(0.1単位 -> 多分小米が表示できるのが1桁なので)
			int beforeLevelExp = 0;      // 強化前のレベルの累計EXP
			int nextLevelExp = 0;        // 強化後のレベルの累計EXP
			int attackGold = 0;     //装備品強化で消費するゴールド

			int nowExp = 0;                    // 強化後の累計EXP
			string basePartsId = BasePart.partsId;
			int baseLevel = BasePart.level;
			int baseExp = BasePart.exp;

			// 強化のマスタデータ関連
			PartsComposeParam param = HomeManageSingleton.Instance().homeManageModel.masterModel.partsComposeParam;
			List<RarityInfo> rarityInfoList = param.partsRarityList;
			List<LvUpInfo> lvUpInfoList = param.partsLvUpList;

			// Turns each selected unique id into the owned part that has that id, keeping the
			// order of the selection.
			List<AllParts> materialPartsList = new List<AllParts>();
			foreach(string uuid in composeParam.selectedUniqueId) {
				AllParts NowmaterialPartsList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList.FirstOrDefault(x => x.uniqueId == uuid);
				materialPartsList.Add(NowmaterialPartsList);
			}


			// レアリティ別の経験値 x 装備品下選択のアイテム数を合計する

			foreach(RarityInfo rarityInfo in rarityInfoList) {
				foreach(AllParts materialParts in materialPartsList) {
					if(rarityInfo.rarity == materialParts.rarity) {
						if(materialParts.partsId == basePartsId) {
							// 素材に同じIDのパーツが存在した場合
							// 経験値 = rarityInfo.upBaseExp * 1.25(同じパーツボーナス) * 対象のパーツのレベル
							gainExp +=Convert.ToInt32(Math.Round(1.25 * rarityInfo.upBaseExp * materialParts.level));
						} else {
							gainExp += rarityInfo.upBaseExp * materialParts.level;
						}
					}
				}
			}


			nowExp = baseExp + gainExp;
			// The gold cost grows with the base part's level and the number of materials. Example:
			// level 5 with 3 materials gives 5*150*3 = 2250.
			attackGold = baseLevel * 150 * materialPartsList.Count;

			// 結果のレベルを現在のカウントから調べる
			for(int i = 1; i < lvUpInfoList.Count; ++i) {
				beforeLevelExp = lvUpInfoList[i - 1].totalExp;
				nextLevelExp = lvUpInfoList[i].totalExp;
				if(beforeLevelExp <= nowExp && nowExp <= nextLevelExp) {
					// 強化後のレベルを格納する
					exp = lvUpInfoList[i - 1].level;
					// 強化後のレベルから超えた経験値
					overExp = (nowExp - beforeLevelExp) * 1f / (nextLevelExp - beforeLevelExp);
					// Rounds the fraction to two decimals by formatting it as text and parsing it
					// back.
					overExp = Convert.ToSingle(overExp.ToString("0.00"));
				}
			}
			getExp.text = gainExp.ToString();
			int currentGold = HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold;
			consumptionGold.text = attackGold.ToString();

			// Shows the cost in red when the player cannot afford it; otherwise it is reset to
			// white, since the label is reused between calls.
			if (attackGold > currentGold) {
				consumptionGold.color = Color.red;
			} else {
				consumptionGold.color = Color.white;
			}


		}

		/// <summary>
		/// <para>パーツリスト画面に戻る処理</para>
		/// </summary>
		protected void GaragePartListBack() {
			
			// Builds a fresh model that holds the full owned-parts list and hands it to
			// GarageSelectView so that view redraws.
			GaragePartsListModel partsModel = new GaragePartsListModel();
			GaragePartsListView view = RootBaseModel.GarageViewRoot.FindChild("GarageSelectView").GetComponent<GaragePartsListView>();
			
			//パーツリスト情報
			partsModel.selctPartsList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList;
			
			//パーツリスト情報リフレッシュ
			view.ResetGaragePartsListViewData(partsModel);
		}

	}
}
