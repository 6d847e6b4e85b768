/*
 * Base for the parts merge selection screen. initComposeView resolves each UI reference from fixed
 * hierarchy paths on the parts material canvas and the compose result canvas, filling only those
 * still null. GetComposeGold turns the selected material ids into gained exp and a gold cost and
 * writes them to getExp and consumptionGold, which initComposeView fills. The cost turns red when
 * it exceeds the player's gold. GaragePartListBack refreshes the parts list view with the player's
 * full parts list.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
    public class PartsComposeSelectBaseView : BaseGaragePartsListView
    {
        public GameObject PartsBaseButton;
        public Transform MainPartsLevel;            //表示数値
        public Transform MainPartsRare;                // 星
        public Transform MainPartsName;             // レイヤー名
        public Transform ScrollView;
        public Transform sortButton;            //並び替えボタン
        public Transform closeButton;           //閉じるボタン
        public Transform selectNoParts;             //選択可能素材なし
        protected Transform materialListPanel;            // 素材一覧のパーツ
        protected Text possessionAmount;                // 所持数
        protected Text consumptionGold;                 // 消費ゴールド
        protected Text getExp;                          //獲得経験値
        protected Transform partTitle;
        public Transform baseSpecialPartIcon;
        public Transform ComposeAnimation;
        /// <summary>
        /// Serializable so Unity can show and save the base item fields inside MainPartsItem.
        /// </summary>
        [Serializable]
        protected class BaseItemInfo
        {
            public Image icon;
            public string basePartsId;
        }

        /// <summary>
        /// SerializeField lets Unity serialize this protected field; initComposeView fills icon
        /// only when it is still null.
        /// </summary>
        [SerializeField]
        protected BaseItemInfo MainPartsItem = new BaseItemInfo();

        public Image BaseParts;
        /// <summary>
        /// Index i of SubParts and subStar maps to the Sub{i} node under ComposeAnimation.
        /// </summary>
        public Image[] SubParts = new Image[10];
        public string[] subId = new string[10];
        public Transform[] subStar = new Transform[10];
        public int[] subType = new int[10];

        /// <summary>
        /// Each reference is looked up only when null, so values set in the inspector or by an
        /// earlier call are kept; every path must exist in the canvas hierarchy for the lookups to
        /// succeed.
        /// </summary>
        protected void initComposeView()
        {
            if (MainPartsItem.icon == null)			
            {
                MainPartsItem.icon = RootBaseModel.GaragePartComposeMatSelectCanvas.FindChild("Offset/BackGround/Center/MainPartsWindow/BackGround/Mask/Icon").GetComponent<Image>();
            }
            if (materialListPanel == null)			
            {
                materialListPanel = RootBaseModel.GaragePartComposeMatSelectCanvas.FindChild("Offset/BackGround/Center/ScrollPartsWindow/BackGround/PartsScrollView/SelectPartsData");
            }
            if (possessionAmount == null)			
            {
                possessionAmount = RootBaseModel.GaragePartComposeMatSelectCanvas.FindChild("Offset/BackGround/Center/ScrollPartsWindow/BackGround/HoldNumber/Text").GetComponent<Text>();
            }
            if (consumptionGold == null)			
            {
                consumptionGold = RootBaseModel.GaragePartComposeMatSelectCanvas.FindChild("Offset/BackGround/Bottom/Window/PayGold/Gold").GetComponent<Text>();
            }
            if (getExp == null)			
            {
                getExp = RootBaseModel.GaragePartComposeMatSelectCanvas.FindChild("Offset/BackGround/Bottom/Window/GetExp/Value").GetComponent<Text>();
            }
            if (holdNumber == null)			
            {
                // holdNumber resolves to the same HoldNumber/Text node as possessionAmount.
                holdNumber = RootBaseModel.GaragePartComposeMatSelectCanvas.FindChild("Offset/BackGround/Center/ScrollPartsWindow/BackGround/HoldNumber/Text").GetComponent<Text>();
            }

            if (MainPartsLevel == null)			
            {
                MainPartsLevel = RootBaseModel.GaragePartComposeMatSelectCanvas.FindChild("Offset/BackGround/Center/MainPartsWindow/BackGround/Mask/Level/Value");
            }
            if (MainPartsRare == null)			
            {
                MainPartsRare = RootBaseModel.GaragePartComposeMatSelectCanvas.FindChild("Offset/BackGround/Center/MainPartsWindow/BackGround/Mask/Rare/Starts");
            }
            if (MainPartsName == null)			
            {
                MainPartsName = RootBaseModel.GaragePartComposeMatSelectCanvas.FindChild("Offset/BackGround/Center/MainPartsWindow/BackGround/Mask/Name/Text");
            }
            if (ScrollView == null)			
            {
                ScrollView = RootBaseModel.GaragePartComposeMatSelectCanvas.FindChild("Offset/BackGround/Center/ScrollPartsWindow/BackGround/PartsScrollView");
            }
            if (SelectPartData == null)			
            {
                SelectPartData = RootBaseModel.GaragePartComposeMatSelectCanvas.FindChild("Offset/BackGround/Center/ScrollPartsWindow/BackGround/PartsScrollView/SelectPartsData");
            }
            if (sortButton == null)			
            {
                sortButton = RootBaseModel.GaragePartComposeMatSelectCanvas.FindChild("Offset/Top/TabSorting");
            }
            if (partTitle == null)			
            {
                partTitle = RootBaseModel.GaragePartComposeMatSelectCanvas.FindChild("Offset/Top/Title/Part");
            }
			if (sortButtonText == null)			
            {
                sortButtonText = RootBaseModel.GaragePartComposeMatSelectCanvas.FindChild("Offset/Top/TabSorting/Text").GetComponent<Text>();
            }
            if (closeButton == null)			
            {
                closeButton = RootBaseModel.GaragePartComposeMatSelectCanvas.FindChild("Offset/BackGround/CloseButton");
            }
            if (selectNoParts == null)			
            {
                selectNoParts = RootBaseModel.GaragePartComposeMatSelectCanvas.FindChild("Offset/BackGround/Center/ScrollPartsWindow/BackGround/NoPart");
            }
            if (ComposeAnimation == null)			
            {
                // ComposeAnimation comes from the result canvas and must be resolved before
                // BaseParts and the sub slots, which are looked up beneath it.
                ComposeAnimation = RootBaseModel.GarageComposeResultCanvas.FindChild("PartOffset/ComposeAnimation");
            }
            if (BaseParts == null)			
            {
                BaseParts = ComposeAnimation.FindChild("BaseItem").GetComponent<Image>();
            }
            // Slots 0 to 9 map to SubItem/Sub0 through Sub9, and the next loop maps them to
            // SubStars/Sub0 through Sub9.
            for(int i = 0; i < 10; i++)
		    {
		        if (SubParts[i] == null)			
                {
                    SubParts[i] = ComposeAnimation.FindChild("SubItem/Sub" + i).GetComponent<Image>();
                }
		    }
		    for(int i = 0; i < 10; i++)
		    {
		        if (subStar[i] == null)			
                {
                    subStar[i] = ComposeAnimation.FindChild("SubStars/Sub" + i);
                }
		    }

            if (baseSpecialPartIcon == null)			
            {
                baseSpecialPartIcon = RootBaseModel.GaragePartComposeMatSelectCanvas.FindChild("Offset/BackGround/Center/MainPartsWindow/BackGround/SpecialPartIcon");
            }
        }

        /// <summary>
        /// Sums the exp the selected materials give to BasePart, computes the gold cost and shows
        /// both; each selected unique id is looked up in the player's allPartsList, so each must
        /// exist there.
        /// </summary>
        protected void GetComposeGold(GarageComposeParam composeParam, AllParts BasePart)
        {
            int LvBefore = 0;
            int ExpNext = 0;
            int ExpBefore = 0;
            int ExpAfter = 0;
            float LevelPercentage = 0;

            int SubTotalExp = 0;
            int ConsumptionCost = 0;

            var LevelNow = BasePart.level;
            var ExpNow = BasePart.exp;               //現在の経験値

            PartsComposeParam composeInfo = HomeManageSingleton.Instance().homeManageModel.masterModel.partsComposeParam;
            List<RarityInfo> rarityList = composeInfo.partsRarityList;              //経験値のレアリティ情報まとめリスト
            List<LvUpInfo> lvUpList = composeInfo.partsLvUpList;                    //レベルアップに必要な経験値のまとめリスト

            List<AllParts> SubMachines = new List<AllParts>();
            foreach (string uuid in composeParam.selectedUniqueId)
            {
                AllParts userParts = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList.FirstOrDefault(x => x.uniqueId == uuid);
                SubMachines.Add(userParts);
            }

            #region SubTotalExp
            foreach (AllParts subMachine in SubMachines)
            {
                // A non-zero masterType marks a special part with a fixed exp: 1 gives 650, 2
                // gives 2800, 3 gives 10000, and any other value gives 0.
                if (subMachine.masterType != 0)
                {
                    //SpecialPartの経験値をPartsの経験値に切り替えて計算処理を走らせる
                    int SpecialPartExp = 0;
                    if (subMachine.masterType == 1)
                    {
                        SpecialPartExp = 650;
                    }
                    else if (subMachine.masterType == 2)
                    {
                        SpecialPartExp = 2800;
                    }
                    else if (subMachine.masterType == 3)
                    {
                        SpecialPartExp = 10000;
                    }
                    // A matching type earns 1.25 times, rounded, so a type-2 special part of the
                    // same type gives 3500; Math.Round defaults to rounding an exact .5 to the
                    // even integer.
                    if (subMachine.type == BasePart.type)
                    {
                        SubTotalExp += Convert.ToInt32(Math.Round(1.25 * SpecialPartExp));
                    }
                    else
                    {
                        SubTotalExp += SpecialPartExp;
                    }
                }
                else
                {
                    // Ordinary parts add upBaseExp times the material's level for each rarityList
                    // entry whose rarity matches; a rarity with no entry adds nothing.
                    foreach (RarityInfo rarityType in rarityList)
                    {
                        if (rarityType.rarity == subMachine.rarity)
                        {
                            //ボーナス込みの経験値を計算
                            if (subMachine.partsId == BasePart.partsId)
                            {
                                // The same partsId as the base earns the 1.25 bonus: upBaseExp 100
                                // at level 3 gives 375, otherwise 300.
                                SubTotalExp += Convert.ToInt32(Math.Round(1.25 * rarityType.upBaseExp * subMachine.level));
                            }
                            else
                            {
                                SubTotalExp += (rarityType.upBaseExp * subMachine.level);
                            }
                        }
                    }
                }
            }
            #endregion

            ExpAfter = ExpNow + SubTotalExp;
            // Cost depends only on the base part's level and the pick count: level 4 with 3 picks
            // costs 4 times 150 times 3, which is 1800, and no picks cost 0.
            ConsumptionCost = LevelNow * 150 * SubMachines.Count;

            // Finds the lvUpList bracket that holds the new total and the fraction through it:
            // totals 1000 and 1500 with ExpAfter 1200 give 0.4. Both ends are inclusive, so a
            // total equal to a threshold matches two brackets and the later one wins.
            for (int index = 1; index < lvUpList.Count; index++)
            {
                ExpBefore = lvUpList[index - 1].totalExp;
                ExpNext = lvUpList[index].totalExp;
                if (ExpBefore <= ExpAfter && ExpAfter <= ExpNext)
                {
                    LvBefore = lvUpList[index - 1].level;
                    LevelPercentage = ((ExpAfter - ExpBefore) * 1.0f) / (ExpNext - ExpBefore);
                    // Round-trips through a two-decimal string, so 0.4567 becomes 0.46.
                    LevelPercentage = Convert.ToSingle(LevelPercentage.ToString("0.00"));
                }
            }

            getExp.text = SubTotalExp.ToString();
            int HasGold = HomeManageSingleton.Instance().homeManageModel.profileInfo.userGold;
            consumptionGold.text = ConsumptionCost.ToString();
            // Red only when the cost is strictly above the player's gold; an equal amount is shown
            // white.
            if (ConsumptionCost > HasGold)
            {
                consumptionGold.color = Color.red;
            }
            else
            {
                consumptionGold.color = Color.white;
            }
        }

        //選択した素材を元に戻す
        protected void GaragePartListBack()
        {
            //前の画面へ遷移する際に必要な情報
            GaragePartsListModel model = new GaragePartsListModel();

            // Finds the GarageSelectView node under GarageViewRoot by name and uses its
            // GaragePartsListView.
            GaragePartsListView menu = RootBaseModel.GarageViewRoot.FindChild("GarageSelectView").GetComponent<GaragePartsListView>();

            // Passes the player's whole parts list as the list to show.
            model.selctPartsList = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allPartsList;
            menu.ResetGaragePartsListViewData(model);
        }


    }
}
