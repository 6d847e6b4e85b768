using LitJson;
using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Home data of the running game, filled from the server's replies.
    /// </summary>
    public class HomeManageSingleton
    {
        private static HomeManageSingleton instance;

        public HomeManageModel homeManageModel = new HomeManageModel();

        /// <summary>
        /// Set when the server reports new events on the way back home; the game then returns to
        /// the title to load them.
        /// </summary>
        public bool newEventAddFlag;

        /// <summary>
        /// The deck being edited in the garage: a copy of the current car, saved by setDecks.
        /// </summary>
        public HomeCarInfo homeCarGarageChangeInfo = new HomeCarInfo();

        /// <summary>
        /// Which parts of the car model the garage changed, so the model is rebuilt.
        /// </summary>
        public CarChange GarageCarChange = new CarChange();

        /// <summary>
        /// The car model shown on home and in the garage.
        /// </summary>
        public GameObject HomeCarModelGb;

        /// <summary>
        /// What the shop opens with when a screen sends the player there (1 stars, 2 gold).
        /// </summary>
        public ShopConfirmParams shopConfirmParam = new ShopConfirmParams();

        /// <summary>
        /// The gacha draw being bought: the pressed button's type, pattern, price and count.
        /// </summary>
        public GachaUpdateModel gachaUpdateModel = new GachaUpdateModel();

        /// <summary>
        /// The friend and present requests in progress: whom or which page the next friend or
        /// inbox command asks the server about.
        /// </summary>
        public FriendUpdateParam friendUpdateParam = new FriendUpdateParam();
        public PresentUpdateParams presentComParams = new PresentUpdateParams();

        /// <summary>
        /// Shows or hides the home screen while another screen (garage, gacha, shop) is open.
        /// </summary>
        public void setHomeObjectShow(bool show)
        {
            ComponentUtils.SetActiveTransform(RootBaseModel.homeUiCanvas, show);
        }

        public static HomeManageSingleton Instance()
        {
            if (instance == null)
            {
                instance = new HomeManageSingleton();
            }
            return instance;
        }

        /// <summary>
        /// Takes the whole home model from the getInitialData reply.
        /// </summary>
        public void SetHomeManageModelJson(string json)
        {
            homeManageModel = JsonMapper.ToObject<HomeManageModel>(json);
            newEventAddFlag = false;
            gachaUpdateModel = new GachaUpdateModel();
        }

        /// <summary>
        /// The playOverToHome reply carries only the parts that change in a race; the rest of the
        /// home model (notices, shop, master data) is kept.
        /// </summary>
        public void HomeBackManageModel(string json)
        {
            HomeBackManageModel back = JsonMapper.ToObject<HomeBackManageModel>(json);
            homeManageModel.homeCarModelInfo = back.homeCarModelInfo;
            homeManageModel.playMapModelInfo = back.playMapModelInfo;
            homeManageModel.tradeInitItemList = back.tradeInitItemList;
            homeManageModel.profileInfo = back.profileInfo;
            homeManageModel.friendShowInfo = back.friendShowInfo;
            homeManageModel.highScoreInfo = back.highScoreInfo;
            homeManageModel.loginBonus = back.loginBonus;
            homeManageModel.gachaModel = back.gachaModel;

            JsonData data = JsonMapper.ToObject(json);
            JsonData flag = data.Keys.Contains("newEventAddFlag") ? data["newEventAddFlag"] : null;
            newEventAddFlag = flag != null && (flag.IsBoolean ? (bool)flag : flag.IsInt && (int)flag != 0);
        }

        public void Reset()
        {
            homeManageModel = new HomeManageModel();
            newEventAddFlag = false;
        }
    }
}
