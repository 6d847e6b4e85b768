/*
 * Runs the shop screen. init creates empty item lists and resolves the tab, list and help-bar
 * transforms under the shop canvas. InitShopViewData builds one prefab button per product into the
 * star, medal and vitality containers. The tab handlers each show one container, make it the
 * scroll content and highlight its tab. Clicking an item stores new ShopConfirmParams on
 * HomeManageSingleton, disables shop raycasts, and either dispatches PurchaseConfirm or opens age
 * verification. Containers are sized 235 units per item, and scrolling is on only above five
 * items.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Collections.Generic;

namespace BrateRel.vt.root
{
    public class ShopView : ShowBaseView
    {
        public static string selectItemName;

        /// <summary>
        /// 左上Tab切换按钮UI Part
        /// </summary>
        [SerializeField]
        private Transform tabButtons;

        /// <summary>
        /// These are looked up again on every InitShopPanel call; unlike tabButtons, they have no
        /// inspector fallback.
        /// </summary>
        private Transform tabStarButton;
        private Transform tabGoldButton;
        private Transform tabVitalityButton;

        /// <summary>
        /// 列表显示部分 UI Part
        /// </summary>
        [SerializeField]
        private Transform itemListPanel;
        private RectTransform starItems;
        private RectTransform goldItems;
        private RectTransform vitalityItems;
        private RectTransform setItems;
        private Transform freeStarButton;

        /// <summary>
        /// 下方帮助按钮栏UI Part
        /// </summary>
        [SerializeField]
        private Transform gemHelpButtons;

        [SerializeField]
        private Text lawBtnName;
        [SerializeField]
        private Text freeStarBtnName;

        /// <summary>
        /// These are assigned from the ShopModel in InitShopViewData; TabButtonColor sizes
        /// containers from their counts.
        /// </summary>
        protected List<PayGoldInfo> starInfoList;// 星星Tab对应列表 
        protected List<PayGemInfo> medalInfoList;// Gold奖牌Tab对应列表
        protected List<PayGemInfo> vitalityInfoList;// Vitality气力Tab对应列表

        internal void init()
        {

            // Fresh empty lists let TabButtonColor read Count before any shop data arrives.
            starInfoList = new List<PayGoldInfo>();
            medalInfoList = new List<PayGemInfo>();
            vitalityInfoList = new List<PayGemInfo>();

            RootBaseModel.commInitShop();
            InitShopPanel();
        }

        internal void uninit()
        {
            // After InitShopViewData these are the ShopModel's own list objects, so clearing them
            // empties the model's lists too.
            starInfoList.Clear();
            medalInfoList.Clear();
            vitalityInfoList.Clear();
        }

        private void InitShopPanel()
        {
            // tab part
            if (tabButtons == null)
            {
                tabButtons = RootBaseModel.ShopCanvas.FindChild("Offset/Center/Window/Top/TabButtons");
            }
            // FindChild gives null for a missing path, and the later GetComponent calls on these
            // would then throw.
            tabStarButton = tabButtons.FindChild("StarButton/Button");
            tabGoldButton = tabButtons.FindChild("GoldButton/Button");
            tabVitalityButton = tabButtons.FindChild("VitalityButton/Button");

            // itemList part
            if (itemListPanel == null)
            {
                itemListPanel = RootBaseModel.ShopCanvas.FindChild("Offset/Center/Window/Center");
            }
            // The as cast yields null if a child is a plain Transform rather than a RectTransform.
            starItems = itemListPanel.FindChild("StarItems") as RectTransform;
            goldItems = itemListPanel.FindChild("GoldItems") as RectTransform;
            vitalityItems = itemListPanel.FindChild("VitalityItems") as RectTransform;
            setItems = itemListPanel.FindChild("SetItems") as RectTransform;

            // Gem help  part
            if (gemHelpButtons == null)
            {
                gemHelpButtons = RootBaseModel.ShopCanvas.FindChild("Offset/Center/Window/Bottom");
            }

            if (lawBtnName == null)
            {
                lawBtnName = gemHelpButtons.FindChild("LawButton/Text").GetComponent<Text>();
            }

            if (freeStarBtnName == null)
            {
                freeStarBtnName = gemHelpButtons.FindChild("FreeStarButton/Text").GetComponent<Text>();
            }

            if (freeStarButton == null)
            {
                freeStarButton = gemHelpButtons.FindChild("FreeStarButton");
            }

            // Runs last because the label fields may only just have been looked up above.
            InitUILocalization();
        }

        protected void InitUILocalization()
        {
            lawBtnName.text = LabelUtils.GetLabel("Shop_00000002");
            freeStarBtnName.text = LabelUtils.GetLabel("Shop_00000001");
        }

        /// <summary>
        /// Adds the two log handlers, attaches the current thread on Android, then initializes the
        /// plugin with the SdkModeTest mode and opens its offer wall. Each call adds the handlers
        /// again, so repeated calls log every callback more than once.
        /// </summary>
        public void OnMetapsStart()
        {
            MetapsPluginAndroid.retrievePoints += MetapsRetrivePoints;
            MetapsPluginAndroid.finalizeOfferOnError += MetapsFinalizeOfferOnError;
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJNI.AttachCurrentThread();
            }

            Debug.Log("MetapsPluginAndroid initialization");

            MetapsPluginAndroid.Initialize("METAPS_APP_ID", true, MetapsPluginAndroid.SdkModeTest());
            MetapsPluginAndroid.LaunchOfferWall(null, null);
        }

        public void MetapsRetrivePoints(int points, MetapsPluginAndroid.Offer offer)
        {
            Debug.Log("Points retrieved " + points + " from " + offer.AppName);
        }

        public void MetapsFinalizeOfferOnError(MetapsPluginAndroid.Offer offer)
        {
            Debug.Log("Error with " + offer.AppName);
        }

        public void InitShopViewData(ShopModel shopModel)
        {
            //Item项初始化
            TutorialModelView.TutorialView("shopView");
            // Lists are kept by reference, not copied, and each must be non-null before its tab is
            // shown, since TabButtonColor reads Count.
            starInfoList = shopModel.starInfoList;
            medalInfoList = shopModel.medalInfoList;
            vitalityInfoList = shopModel.vitalityInfoList;

            // Buttons are added to whatever the containers already hold; a second call adds a
            // second set.
            InitStarShopButtons(starInfoList, GoodsType.Star);
            InitShopItemButtons(medalInfoList, GoodsType.Medal);
            InitShopItemButtons(vitalityInfoList, GoodsType.Vitality);
        }

        private void InitStarShopButtons(List<PayGoldInfo> buttonList, GoodsType goodsType)
        {
            // A null or empty list leaves the container and the scroll state as they were.
            if (buttonList == null || buttonList.Count == 0) return;

            // Every built list sets the scroll state, so after InitShopViewData it reflects the
            // last non-empty list until TabButtonColor sets it per tab.
            if (buttonList.Count > 5)
            {
                itemListPanel.GetComponent<ScrollRect>().enabled = true;
            }
            else
            {
                itemListPanel.GetComponent<ScrollRect>().enabled = false;
            }

            // Example: 6 products make the container 1410 wide with scrolling on, and 4 make it
            // 940 wide with scrolling off; the height is kept.
            starItems.sizeDelta = new Vector2(235 * buttonList.Count, starItems.sizeDelta.y);

            foreach (var item in buttonList)
            {
                // 购买星数
                GameObject buyStarButton = Instantiate(Resources.Load("Prefabs/Shop/StarBuyButton")) as GameObject;
                buyStarButton.transform.SetParent(starItems,false);

                // Star buttons get the price through ConvertToEnmark, the unibillId, and a key
                // built from the enum name and the id, such as "Star_12" for product 12.
                buyStarButton.GetComponent<ShopButtonHandle>().InitViewParameter(item.productId, StringUtils.ConvertToEnmark(item.price.ToString()), item.number.ToString(), goodsType + "_" + item.productId.ToString(), item.unibillId);
            }
        }

        private void InitShopItemButtons(List<PayGemInfo> buttonList, GoodsType goodsType)
        {
            if (buttonList == null || buttonList.Count == 0) return;

            if (buttonList.Count > 5)
            {
                itemListPanel.GetComponent<ScrollRect>().enabled = true;
            }
            else
            {
                itemListPanel.GetComponent<ScrollRect>().enabled = false;
            }

            // GoodsType.Set resizes no container.
            switch (goodsType)
            {
                case GoodsType.Medal:
                    goldItems.sizeDelta = new Vector2(235 * buttonList.Count, goldItems.sizeDelta.y);
                    break;
                case GoodsType.Vitality:
                    vitalityItems.sizeDelta = new Vector2(235 * buttonList.Count, vitalityItems.sizeDelta.y);
                    break;
            }
            foreach (var item in buttonList)
            {
                GameObject goldBuyButton = null;
                switch (goodsType)
                {
                    case GoodsType.Medal:
                        goldBuyButton = Instantiate(Resources.Load("Prefabs/Shop/GoldBuyButton")) as GameObject;
                        goldBuyButton.transform.SetParent(goldItems,false);
                        
                        break;
                    case GoodsType.Vitality:
                        goldBuyButton = Instantiate(Resources.Load("Prefabs/Shop/VitalityBuyButton")) as GameObject;
                        goldBuyButton.transform.SetParent(vitalityItems,false);
                        break;
                    case GoodsType.Set:
                        break;
                }

                // This is a return, not a continue, so for a type with no prefab the loop ends at
                // its first item.
                if (goldBuyButton == null) return;
                // Medal and vitality buttons get the plain price string and a null unibillId.
                goldBuyButton.GetComponent<ShopButtonHandle>().InitViewParameter(item.productId, item.price.ToString(), item.number.ToString(), goodsType + "_" + item.productId.ToString(), null);
            }
        }

        // --------------------------------------------------------------------
        public void OnFirstChangeScene(int type)
        {
            // Type 1 opens the star tab, 2 the medal tab and 3 the vitality tab; any other value
            // only logs.
            switch (type)
            {
                case 1:
                    OnGemTabButtonClick();
                    break;
                case 3:
                    OnVitalityTabButtonClick();
                    break;
                case 2:
                    OnMedalTabButtonClick();
                    break;
                default:
                    Debug.Log("Error: move shop error");
                    break;
            }
        }

        /// <summary>
        /// 星星Tab and Help按钮区
        /// </summary>
        public void OnGemTabButtonClick()
        {
            // Zeroing offsetMin puts the container's lower-left corner back on its anchors, which
            // undoes any drag left by the ScrollRect.
            starItems.offsetMin = Vector2.zero;

            starItems.SetActiveTransform(true);
            goldItems.SetActiveTransform(false);
            vitalityItems.SetActiveTransform(false);
            setItems.SetActiveTransform(false);
            // The help bar is shown only on the star tab; every other tab hides it.
            gemHelpButtons.SetActiveTransform(true);
            TabButtonColor(GoodsType.Star);
            TutorialModelView.TutorialView("shopStarTab");
        }

        /// <summary>
        /// 奖牌Tab 金色枠
        /// </summary>
        public void OnMedalTabButtonClick()
        {
            goldItems.offsetMin = Vector2.zero;

            starItems.SetActiveTransform(false);
            goldItems.SetActiveTransform(true);
            vitalityItems.SetActiveTransform(false);
            setItems.SetActiveTransform(false);
            gemHelpButtons.SetActiveTransform(false);
            TabButtonColor(GoodsType.Medal);
            TutorialModelView.TutorialView("shopGoldTab");
        }

        /// <summary>
        /// 气力Tab 浅蓝色枠
        /// </summary>
        public void OnVitalityTabButtonClick()
        {
            vitalityItems.offsetMin = Vector2.zero;

            starItems.SetActiveTransform(false);
            goldItems.SetActiveTransform(false);
            vitalityItems.SetActiveTransform(true);
            setItems.SetActiveTransform(false);
            gemHelpButtons.SetActiveTransform(false);
            TabButtonColor(GoodsType.Vitality);
            TutorialModelView.TutorialView("shopVitalityTab");
        }

        /// <summary>
        /// TabButtonColor has no Set case, so all three tab buttons end up gray and clickable and
        /// the scroll content stays unchanged.
        /// </summary>
        public void OnSetTabButtonClick()
        {
            setItems.offsetMin = Vector2.zero;

            starItems.SetActiveTransform(false);
            goldItems.SetActiveTransform(false);
            vitalityItems.SetActiveTransform(false);
            setItems.SetActiveTransform(true);
            gemHelpButtons.SetActiveTransform(false);
            TabButtonColor(GoodsType.Set);
        }

        // tab 按钮颜色标示
        private void TabButtonColor(GoodsType goodsType)
        {
            Color starColor = Color.gray;
            Color goldColor = Color.gray;
            Color vitalityColor = Color.gray;

            bool starInteractable = true;
            bool goldInteractable = true;
            bool vitalityInteractable = true;

            // An object named Voice_Manager with an AudioSource must exist; the click sound is
            // skipped while that source is playing.
            GameObject ManageObj = GameObject.Find("Voice_Manager");
            if(!ManageObj.GetComponent<AudioSource>().isPlaying)
            {
                dispatcher.Dispatch("PlaySE", "SE047");
            }
                       

            // The chosen tab becomes white and non-clickable while the others stay gray. Its
            // container becomes the scroll content and is resized from its list; for example, 7
            // medal items give a width of 1645 with scrolling on.
            switch (goodsType)
            {
                case GoodsType.Star:
                    starInteractable = false;
                    starColor = Color.white;
                    itemListPanel.GetComponent<ScrollRect>().content = starItems;
                    starItems.sizeDelta = new Vector2(235 * starInfoList.Count, starItems.sizeDelta.y);
                    itemListPanel.GetComponent<ScrollRect>().enabled = starInfoList.Count > 5;
                    break;
                case GoodsType.Medal:
                    goldInteractable = false;
                    goldColor = Color.white;
                    itemListPanel.GetComponent<ScrollRect>().content = goldItems;
                    goldItems.sizeDelta = new Vector2(235 * medalInfoList.Count, goldItems.sizeDelta.y);
                    itemListPanel.GetComponent<ScrollRect>().enabled = medalInfoList.Count > 5;
                    break;
                case GoodsType.Vitality:
                    vitalityInteractable = false;
                    vitalityColor = Color.white;
                    itemListPanel.GetComponent<ScrollRect>().content = vitalityItems;
                    vitalityItems.sizeDelta = new Vector2(235 * vitalityInfoList.Count, vitalityItems.sizeDelta.y);
                    itemListPanel.GetComponent<ScrollRect>().enabled = vitalityInfoList.Count > 5;
                    break;
            }

            tabStarButton.GetComponent<Button>().interactable = starInteractable;
            tabGoldButton.GetComponent<Button>().interactable = goldInteractable;
            tabVitalityButton.GetComponent<Button>().interactable = vitalityInteractable;

            tabStarButton.GetComponent<Image>().color = starColor;
            tabGoldButton.GetComponent<Image>().color = goldColor;
            tabVitalityButton.GetComponent<Image>().color = vitalityColor;
        }

        public void OnClickItemBuyButton(string productId, string unibillId, GoodsType goodsType)
        {
            // 所点击的商品信息
            ShopConfirmParams purchaseItem = new ShopConfirmParams();
            purchaseItem.ProductType = (int)goodsType;
            purchaseItem.ProductId = productId;
            purchaseItem.UnibillId = unibillId;
            // Each click replaces the shared object with a new one, so no fields from the previous
            // item carry over.
            HomeManageSingleton.Instance().shopConfirmParam = purchaseItem;

            // 点击中运行所有射线，密民不可被点击
            RootBaseModel.ShopCanvas.GetComponent<GraphicRaycaster>().enabled = false;

            switch ((GoodsType)purchaseItem.ProductType)
            {
                case GoodsType.Star:
                    // 此处通过PlayPerfabs简单的判断书是不是第一次，是的则需要需要进行洋道， 如果不是则直接购买
                    if (PlayerPrefsUtils.GetIntFromPlayerPrefs("FirstPurchase", 0) == 0)
                    {
                        RootBaseModel.AgeVerificationCanvas.gameObject.SetActive(true);
                    }
                    else
                    {
                        // ShopMediator turns this into ShowMediaCmdEvent.PurchaseConfirm on the
                        // context dispatcher.
                        dispatcher.Dispatch(ShowViewMediaEvent.PurchaseConfirm);
                    }

                    break;
                case GoodsType.Medal:
                case GoodsType.Vitality:
                    dispatcher.Dispatch(ShowViewMediaEvent.PurchaseConfirm);
                    break;
            }
        }

        public void OnBackHomeStart()
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            // ShopMediator handles this by showing the home objects and dispatching BackHomeScene.
            dispatcher.Dispatch(HomeEvent.HomeBack);
        }

        public void OnLegalButtonClick()
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            // 点击中运行所有射线，密民不可被点击
            RootBaseModel.ShopCanvas.GetComponent<GraphicRaycaster>().enabled = false;
           
            RootBaseModel.FundsPactCanvas.gameObject.SetActive(true);
            
        }
    }
}
