/*
 * Fills one row of a ranking reward list. Awake finds the row's two variants (high rank and
 * normal) by child path. InitRankListParams builds the rank range, bonus text and quantity strings
 * and chooses an icon by present type. It then turns on the high-rank variant for order 1 and the
 * normal variant otherwise, writing the strings into whichever variant is visible. It depends on
 * the references cached in Awake.
 */
using UnityEngine;
using System.Text;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	public class RewardRankingListHandle : MonoBehaviour
	{
        /// <summary>
        /// Background of the high-rank variant; the other cached fields are its children or the
        /// matching normal and image nodes.
        /// </summary>
        private Transform backGround;
        private Transform highRank;

        private Transform normalBackGround;

        private Transform normalRank;

        private Transform rewardImage;

        private Transform highRankImage;

        private Transform normalRewardImage;
    
        private Transform normalRankImage;

        /// <summary>
        /// The lookups run in this order because highRank, normalRank, highRankImage and
        /// normalRankImage are found under transforms that were looked up just before them.
        /// </summary>
        void Awake () 
        {
        
            if(backGround == null)
            {
                backGround = this.transform.FindChild("RewardInfo/BackGround");

            }

            if(highRank == null)
            {
                highRank = backGround.transform.FindChild("HighRank"); 
            }

            if(normalBackGround == null)
            {
                normalBackGround = this.transform.FindChild("RewardInfo/NormalBackGround");
            }

            if(normalRank == null)
            {
                normalRank = normalBackGround.transform.FindChild("NormalRank"); 
            }

            if(rewardImage == null)
            {
                rewardImage = this.transform.FindChild("RewardImage/HighRank"); 
            }

            if(highRankImage == null)
            { 
                highRankImage = rewardImage.transform.FindChild("Image"); 
            }

            if(normalRewardImage == null)
            {
                normalRewardImage = this.transform.FindChild("RewardImage/NormalRank"); 
            }

            if(normalRankImage == null)
            { 
                normalRankImage = normalRewardImage.transform.FindChild("Image"); 
            }
        }




        /// <summary>
        /// orderNumber chooses the layout: 1 uses the high-rank children, and any other value uses
        /// the normal children.
        /// </summary>
        public void InitRankListParams(RankingBonus rankingbonusInfo,int orderNumber){

            string strRankOrder = string.Empty;

            string strBonusInfo= string.Empty;
        
            string strBonusNumber= string.Empty;

            Sprite sprite = null;

            // With startOrder 1 and endOrder 10, the text is "1", the Eventing_00000070 label,
            // "〜", a line break and a space, then "10" and the label again.
            strRankOrder = new StringBuilder(rankingbonusInfo.startOrder.ToString()).Append(LabelUtils.GetLabel("Eventing_00000070")).Append("〜\n ").Append(rankingbonusInfo.endOrder).Append(LabelUtils.GetLabel("Eventing_00000070")).ToString();;
     
            // The Ranking_00000012 label is used as a format string, and bonusInfo fills its {0}
            // placeholder.
            strBonusInfo = string.Format(LabelUtils.GetLabel("Ranking_00000012"),rankingbonusInfo.bonusInfo);

            // A bonusNumber of 3 gives "×3".
            strBonusNumber = new StringBuilder("×").Append(rankingbonusInfo.bonusNumber).ToString();
            switch (rankingbonusInfo.present)
            { 
                // Star and FreeStar share the same star icon.
                case PresentCategory.Star: 
                case PresentCategory.FreeStar: 
                    sprite = Resources.Load("Sprite/LoginBonus/item_star",typeof(Sprite)) as Sprite; 
                    break; 
                case PresentCategory.Gold: 
                    sprite = Resources.Load("Sprite/LoginBonus/item_gold",typeof(Sprite)) as Sprite; 
                    break; 
                case PresentCategory.Vitality: 
                    sprite = Resources.Load("Sprite/LoginBonus/item_vitality",typeof(Sprite)) as Sprite; 
                    break; 
                // Machine icons come from GetCarSprite with 7 as the third argument, the same call
                // homeFriendUserInfoView uses for machine images.
                case PresentCategory.Machine:
                    sprite = RootManageSingleton.Instance().GetCarSprite(rankingbonusInfo.masterId,"sprite",7);
                    break; 
                case PresentCategory.Parts: 
                    // The part's partType is cast to int and passed in place of the fixed value
                    // used for machines.
                    sprite = RootManageSingleton.Instance().GetCarSprite(rankingbonusInfo.masterId, "sprite", (int)rankingbonusInfo.partType); 
                    break; 
                default: 
                    // An unknown present type leaves the icon empty and only writes a log line.
                    sprite = null;
                    Debug.Log("Type Error!");
                    break; 
            }

            // Both variants are set on every call, so a reused row never shows both layouts at
            // once.
            ComponentUtils.SetActiveTransform(backGround, orderNumber == 1); 
            ComponentUtils.SetActiveTransform(highRank, orderNumber == 1); 
            ComponentUtils.SetActiveTransform(rewardImage, orderNumber == 1); 
            ComponentUtils.SetActiveTransform(highRankImage, orderNumber == 1); 

            ComponentUtils.SetActiveTransform(normalBackGround, orderNumber != 1); 
            ComponentUtils.SetActiveTransform(normalRank, orderNumber != 1); 
            ComponentUtils.SetActiveTransform(normalRewardImage, orderNumber != 1); 
            ComponentUtils.SetActiveTransform(normalRankImage , orderNumber != 1); 

            
            // Text and sprite go only into the variant that was just turned on.
            switch (orderNumber) { 
                case 1: 

                    highRank.FindChild("Text").GetComponent<Text>().text = strRankOrder;
      
                    backGround.FindChild("Info").GetComponent<Text>().text = strBonusInfo; 

                    highRankImage.FindChild("Text").GetComponent<Text>().text = strBonusNumber; 

                    highRankImage.GetComponent<Image>().sprite = sprite; 

                    break; 
                default: 

                    normalRank.FindChild("Text").GetComponent<Text>().text = strRankOrder;
     
                    normalBackGround.FindChild("Info").GetComponent<Text>().text = strBonusInfo; 

                    normalRankImage.FindChild("Text").GetComponent<Text>().text = strBonusNumber;

                    normalRankImage.GetComponent<Image>().sprite = sprite; 

                    break; 
            } 
        }
}
	
}
