using UnityEngine;

/// <summary>
/// Scene name const class
/// </summary>
public class SceneConst {

    /// <summary> Project Root GameObject Name </summary>
    public const string root = "_Starter";

    /// <summary> ロゴシーン (/Logo) </summary>
    public const string Logo = "Logo";
    /// <summary> タイトルシーン (/Title) </summary>
    public const string title = "Title";
    /// <summary> チュートリアル(/Tutorial) </summary>
    public const string tutorial = "Tutorial";
    /// <summary> ムービー (/Movie) </summary>
    public const string movie = "Movie";
    /// <summary> ホーム シーン (/Home) </summary>
    public const string home = "Home";
    /// <summary> ゲームプレイシーン (/GamePlay) </summary>
    public const string gamePlay = "GamePlay";

    /// <summary> 部屋切り替えアセットバンドル </summary>
    public const string HomeManageAsset = "HomeManageAsset";
    /// <summary> ホーム管理シーン (/Procedures/HomeManage) -ScenePoolService- </summary>
    public const string homeManage = "HomeManage";
    /// <summary> ガレージシーン (/Procedures/Garage) -ScenePoolService- </summary>
    public const string homeGarage = "HomeGarage";
    /// <summary> マップエリアシーン (/Procedures/MapArea) -ScenePoolService- </summary>
    public const string homeMapArea = "HomeMapArea";
    /// <summary> ホームメニュー (/Procedures/Menu) -ScenePoolService-</summary>
    public const string homeMenu = "HomeMenu";
    /// <summary> ガチャルーム (/Procedures/Gacha) -ScenePoolService- </summary>
    public const string homeGacha = "HomeGacha";
    /// <summary> ショップ (/Procedures/Shop) -ScenePoolService-</summary>
    public const string homeShop = "HomeShop";
    /// <summary> オプション (/Procedures/Option) -ScenePoolService-</summary>
    public const string homeOption = "HomeOption";
    /// <summary> おしらせ (/Procedures/Inbox) -ScenePoolService-</summary>
    public const string homeInbox = "HomeInbox";

    /// <summary>
    /// ゲームプレイ 分割管理シーン</summary>
    public const string playManage = "PlayManage";
    /// <summary>
    /// ゲームプレイ 車管理 分割シーン
    /// </summary>
    public const string carManage = "CarManage";
    /// <summary>
    /// ゲームプレイ マップ管理 分割シーン
    /// </summary>
    public const string mapManage = "MapManage";
    /// <summary>
    /// ゲームプレイ UI管理 分割シーン
    /// </summary>
    public const string uiManage = "UIManage";


    /// <summary>
    /// リザルト・リトライシーン
    /// </summary>
    public const string gameResult = "GameResult";

    /// <summary> ローディングシーン (/Procedures/Loading) -ScenePoolService- 遷移する際にビジー状態にする </summary>
    public const string loading = "Loading";

    /// <summary> サウンド管理 </summary>
    public const string soundManage = "SoundManage";
}
