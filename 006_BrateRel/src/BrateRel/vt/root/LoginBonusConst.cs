/*
 * Names the login bonus sprites: a folder path ending in a slash, plus item names and their
 * Corfirm variants for star, gold and vitality.
 */
namespace BrateRel.vt.root
{
    public class LoginBonusConst
    {
        public const string LoginBonusSprite = "Sprite/LoginBonus/";
        public const string ItemStar = "Item_star";
        public const string ItemGold = "Item_gold";
        public const string ItemVitality = "Item_vitality";
        public const string CorfirmItemStar = "Corfirm_item_star";
        public const string CorfirmItemGold = "Corfirm_item_gold";
        public const string CorfirmItemVitality = "Corfirm_item_vitality";
    }
}
