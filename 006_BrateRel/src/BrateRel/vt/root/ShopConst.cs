/*
 * Holds the shop constants: a button width and default count, the prefab folder, a currency sign
 * and three document links, two of them split by platform.
 */
namespace BrateRel.vt.root
{
    public class ShopConst
    { // 1枠分の横のサイズ
        /// <summary>
        /// Five buttons at this width add up to 5 × 235 = 1175 units.
        /// </summary>
        public const float ButtonSizeWidth = 235f;
        // ボタンの表示個数の初期値
        public const int ButtonDefaultViewCount = 5;

        // ショップボタンのパス
        public const string ShopButtonPath = "Prefabs/Shop";

        // 英のマーク
        public const string enMark = "¥";

        // 資金パックで購入ができない旨の文言
        public const string FundsPackCitedURL = "http://docs.example/html/funds_settlement_method.html";
        // 特定商取引法で購入ができない旨の文言(Apple)
        public const string SpecifiedCommercialCitedURLApple = "http://docs.example/html/apple_tokushoho.html";
        // 特定商取引法で購入ができない旨の文言(Android)
        public const string SpecifiedCommercialCitedURLAndroid = "http://docs.example/html/google_tokushoho.html"; 
        
    }
}
