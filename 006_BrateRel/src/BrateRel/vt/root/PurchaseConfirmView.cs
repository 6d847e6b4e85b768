/*
 * Drives the purchase confirmation window. init finds any unassigned text, icon and button
 * references under the confirmation canvas and fills in the fixed labels.
 * InitPurchaseConfirmViewData opens the window and writes the product message and the held amount.
 * The button handlers then close the window, open the gem shortage canvas or ask for the buy
 * result. Closing the window or a failed buy turns the shop canvas's raycaster back on.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace BrateRel.vt.root
{
    public class PurchaseConfirmView : ShowBaseView
    {
        /// <summary>
        /// 购买内容包括
        /// 1 窗口
        /// 2 介绍文本
        /// </summary>
        [System.Serializable]
        private class BuyInfo
        {
            public Transform textWindow;
            public Text description;
        }

        /// <summary>
        /// The groups are serialized so they can be wired in the inspector; init searches the
        /// hierarchy only for fields left null.
        /// </summary>
        [SerializeField]
        private BuyInfo buyInfo;

        /// <summary>
        /// 用户持有的对应货币内容
        /// </summary>
        [System.Serializable]
        private class UserHoldCurrency
        {
            public Transform uHCurWindow;
            public Text title;
            public Image icon;
            public Text number;
        }

        [SerializeField]
        private UserHoldCurrency userHoldCurrency;

        /// <summary>
        /// 按钮名称类
        /// </summary>
        [System.Serializable]
        private class ButtonNames
        {
            public Transform buttons;
            public Text cancelBtnName;
            public Text buyBtnName;
        }

        [SerializeField]
        private ButtonNames buttonNames;

        internal void init()
        {
            // Each child lookup depends on the parent transform resolved just before it, so the
            // order of these blocks matters.
            if (buyInfo.textWindow == null)
            {
                buyInfo.textWindow = RootBaseModel.PurchaseConfirmCanvas.FindChild("Offset/Center/Window/Top/MessageWindow").transform;
            }
            if (buyInfo.description == null)
            {
                buyInfo.description = buyInfo.textWindow.FindChild("Text").GetComponent<Text>();
            }

            if (userHoldCurrency.uHCurWindow == null)
            {
                userHoldCurrency.uHCurWindow = RootBaseModel.PurchaseConfirmCanvas.FindChild("Offset/Center/Window/Bottom/HoldCurrencyWindow").transform;
            }
            if (userHoldCurrency.title == null)
            {
                userHoldCurrency.title = userHoldCurrency.uHCurWindow.FindChild("Info/Text").GetComponent<Text>();
            }
            if (userHoldCurrency.icon == null)
            {
                userHoldCurrency.icon = userHoldCurrency.uHCurWindow.FindChild("HoldCurrency/Icon").GetComponent<Image>();
            }
            if (userHoldCurrency.number == null)
            {
                userHoldCurrency.number = userHoldCurrency.uHCurWindow.FindChild("HoldCurrency/InfoText").GetComponent<Text>();
            }

            if (buttonNames.buttons == null)
            {
                buttonNames.buttons = RootBaseModel.PurchaseConfirmCanvas.FindChild("Offset/Center/Window/Bottom/Buttons");
            }
            if (buttonNames.cancelBtnName == null)
            {
                buttonNames.cancelBtnName = buttonNames.buttons.FindChild("Cancel/Button/Text").GetComponent<Text>();
            }
            if (buttonNames.buyBtnName == null)
            {
                buttonNames.buyBtnName = buttonNames.buttons.FindChild("Buy/Button/Text").GetComponent<Text>();
            }

            // Labels are set only after every reference is resolved, so the text fields are
            // non-null here.
            InitPurchaseConfirmUIDefault();
        }

        /// <summary>
        /// 购买确认窗口相关摡
        /// </summary>
        private void InitPurchaseConfirmUIDefault()
        {
            userHoldCurrency.title.text = LabelUtils.GetLabel("Shop_00000019"); // 你现在拥有的货币
            buttonNames.cancelBtnName.text = LabelUtils.GetLabel("Shop_00000021"); // 购买取消
            buttonNames.buyBtnName.text = LabelUtils.GetLabel("Shop_00000020"); // 购买

        }

        //购买按钮
        public void OnBuyStart()
        {
            // The item is read from the shared HomeManageSingleton params that
            // ShopView.OnClickItemBuyButton stores, not from a parameter.
            ShopConfirmParams purchase = HomeManageSingleton.Instance().shopConfirmParam;
            // Example: NeedGemNumber 50 with holdGemNumber 30 takes the shortage branch. A
            // NeedGemNumber of 0 goes to the buy result whatever is held.
            if (purchase.NeedGemNumber > 0 && purchase.holdGemNumber < purchase.NeedGemNumber)
            {
                // For product type 1, a shortage changes neither canvas and dispatches nothing.
                if (purchase.ProductType != 1)
                {
                    RootBaseModel.GemLackCanvas.gameObject.SetActive(true);
                    RootBaseModel.PurchaseConfirmCanvas.SetActiveTransform(false); // 通过购买报以体现
                }
            }
            else
            {
                RootBaseModel.PurchaseConfirmCanvas.SetActiveTransform(false); // 通过购买报以体现
                // PurchaseConfirmMediator re-dispatches this as ShowMediaCmdEvent.BuyResultView on
                // the context dispatcher.
                dispatcher.Dispatch(ShowViewMediaEvent.BuyResultView);
            }
        }

        //关闭按钮
        public void OnCloseButtonClick()
        {
            dispatcher.Dispatch("PlaySE", "SE047");
            // Restores clicks on the shop, which OnClickItemBuyButton switched off before this
            // window opened.
            RootBaseModel.ShopCanvas.GetComponent<GraphicRaycaster>().enabled = true;
            RootBaseModel.PurchaseConfirmCanvas.gameObject.SetActive(false);
        }

        public void OnBuyFailed()
        {
            // Only shop clicks are restored; the confirmation canvas keeps its current state.
            RootBaseModel.ShopCanvas.GetComponent<GraphicRaycaster>().enabled = true;
        }

        public void InitPurchaseConfirmViewData(ShopConfirmParams purchase)
        {
            // The canvas is shown first. For a type outside the three cases, the description
            // becomes empty and the held number keeps its previous text.
            RootBaseModel.PurchaseConfirmCanvas.gameObject.SetActive(true);

            // 购买文本说明信息
            buyInfo.description.text = CombineMessage(purchase);

            // All three cases write holdGemNumber; the switch only decides whether it is written
            // at all.
            switch ((GoodsType)purchase.ProductType)
            {
                case GoodsType.Star: // 购买星星
                    userHoldCurrency.number.text = purchase.holdGemNumber.ToString();
                    break;
                case GoodsType.Medal: // 铜牌
                    userHoldCurrency.number.text = purchase.holdGemNumber.ToString();
                    break;
                case GoodsType.Vitality: // 气力
                    userHoldCurrency.number.text = purchase.holdGemNumber.ToString();
                    break;
            }
        }

        /// <summary>
        /// 根据获得不同的道具,生产对应不同的说明文字
        /// </summary>
        /// <param name="purchase">购买的商品信息</param>
        /// <returns></returns>
        private string CombineMessage(ShopConfirmParams purchase)
        {
            // Stays empty for any type not listed.
            string combineMsg = string.Empty;
            switch ((GoodsType)purchase.ProductType)
            {
                case GoodsType.Star: // 购买星星         
                    // The star label is formatted with the product count alone. The medal and
                    // vitality labels get the needed gems as argument 0 and the count as argument
                    // 1, for example "50" and "3".
                    combineMsg = string.Format(LabelUtils.GetLabel("Shop_00000016"), purchase.ProductNumber.ToString());
                    break;
                case GoodsType.Medal: // 铜牌
                    combineMsg = string.Format(LabelUtils.GetLabel("Shop_00000017"), purchase.NeedGemNumber.ToString(), purchase.ProductNumber.ToString());
                    break;
                case GoodsType.Vitality: // 气力
                    combineMsg = string.Format(LabelUtils.GetLabel("Shop_00000018"), purchase.NeedGemNumber.ToString(), purchase.ProductNumber.ToString());
                    break;
            }
            return combineMsg;
        }
    }
}
