/*
 * Collects fixed values for the ranking code: a row height and default visible row count, a list
 * cap of 100, zero and hyphen values, string keys for friend, world, user and reward data, and
 * resource paths for trophy, laurel, background, frame and reward icon images. NotSelfInfo and
 * CommIntZero are both 0, and SelfZeroScore and CommStringZero are both "0", so a comparison
 * against one also matches the other. Every path is written in full, with no format slots.
 */
namespace BrateRel.vt.root
{
    /// <summary>
    /// Three rows at ButtonSizeHeight take 3 × 166.35 = 499.05 units. HighRankImagePath is
    /// RankingPrefabPath plus "RankingImage/", and the background and frame paths spell that folder
    /// out again in full. The reward icon paths likewise repeat the folder of
    /// LoginBonusConst.LoginBonusSprite, so moving a folder means editing each literal.
    /// topOther_Frame points at top4_frame.
    /// </summary>
    public class RankingConst
    {
        // 1枠分の高さ
        public const float ButtonSizeHeight = 166.35f;
        // ボタンの表示個数の初期値
        public const int ButtonDefaultViewCount = 3;
        // ランキング最大要素数
        public const int WorldRankingMaxCount = 100;
        // 自分情報がない
        public const int NotSelfInfo = 0;
        // 自分情報のスコアなし
        public const string SelfZeroScore = "0";
        // Intでのゼロ
        public const int CommIntZero = 0;
        // Stringのゼロ
        public const string CommStringZero = "0";
        // 記号　ハイフン
        public const string SymbolBar = "-";
        // フレンドランキングのやつ
        public const string FriendRanking = "FriendRanking";
        // ワールドランキング
        public const string WorldRanking = "WorldRanking";
        // 報酬ページのやつ
        public const string RewardRanking = "RewardRanking";
        // ランキングの共通prefabs
        public const string RankingPrefabPath = "Prefabs/Ranking/";
        // フレンドデータ
        public const string FriendRankingData = "FriendRankingData";
        // ワールドデータ
        public const string WorldRankingData = "WorldRankingData";
        // userのランキングデータ
        public const string RankingUserData = "RankingUserData";
        // 報酬データ
        public const string RankingRewardData = "RankingRewardData";

        // ランク別の画像
        public const string HighRankImagePath = "Prefabs/Ranking/RankingImage/";
        // どちらかで共通
        public const string HighRankImage1 = "icon_trophy_1";
        // どちらかで共通
        public const string HighRankImage2 = "icon_trophy_2";
        // どちらかで共通
        public const string HighRankImage3 = "icon_trophy_3";
        // どちらかで共通
        public const string HighRankImage4 = "icon_laurel_4";
        // どちらかで共通
        public const string HighRankImage5 = "icon_laurel_5";

        // 背景画像(世界ランク)
        public const string RankWorldBackGround = "Prefabs/Ranking/RankingImage/rank_world_bg";
        // 背景画像(スコアウィンドウ)
        public const string ScoreWindowBackGround = "Prefabs/Ranking/RankingImage/score_world";
        // 背景画像(友達ランク)
        public const string FriendRankinglistMark = "Prefabs/Ranking/RankingImage/myrank_world_bg";
        // 背景画像(順位3より下)
        public const string WorldBackGround = "Prefabs/Ranking/RankingImage/common_pop_parts1_b2";
        // 背景画像(やつ)
        public const string OtherBackGround = "Prefabs/Ranking/RankingImage/common_pop_parts1_g1";

        // それぞれの背景画像フレーム([1位の背景])
        public const string top1_Frame = "Prefabs/Ranking/RankingImage/top1_frame";
        // それぞれの背景画像フレーム([2位の背景])
        public const string top2_Frame = "Prefabs/Ranking/RankingImage/top2_frame";
        // それぞれの背景画像フレーム([3位の背景])
        public const string top3_Frame = "Prefabs/Ranking/RankingImage/top3_frame";
        // それぞれの背景画像フレーム([その他の背景])
        public const string topOther_Frame = "Prefabs/Ranking/RankingImage/top4_frame";

        // 各報酬の星のアイコン
        public const string Star_Icon = "Sprite/LoginBonus/item_star";
        // 各報酬のゴールドのアイコン
        public const string Coin_Icon = "Sprite/LoginBonus/item_gold";
        // 各報酬のやる気のアイコン
        public const string Vitality_Icon = "Sprite/LoginBonus/item_vitality";


        // 報酬の丸い円の「1」の値
        public const int BonusNo1 = 1;
    }
}
