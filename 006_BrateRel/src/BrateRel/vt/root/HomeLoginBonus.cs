/*
 * Builds and fills the login bonus screens on the home scene: a seven-slot daily bonus menu, a
 * seven-day reward popup, an irregular bonus popup and a campaign bonus panel, followed by a news
 * popup shown at most once per server day. LoginBonusInit must run first. It looks up every UI
 * node under RootBaseModel.loginBonusCanvas by child path and caches it in the BonusMenu and
 * BonusPopUp holders, which the later methods write into without searching again.
 * LoginBonusDisplay takes a LoginBonusModel, picks the first-week list or the looping-week list,
 * finds the latest collected day and hands it to SetGetMarkOn, which stamps the slots and shows
 * the next-day hint. Icons come from SwitchIconForMenuBonusItem and GetPopUpBonusItemIcon, and
 * unit words come from GetBonusUnit. NoticInfoDisplay either opens the news posting or falls back
 * to homeView.ReivewDisplay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	/// <summary>
	///ログインボーナス表示処理クラス
	/// </summary>
	public class HomeLoginBonus : HomeFriend
	{
        /* ニュースリスト */
        protected List<NoticeInfo> noticeInfoList;
		
        /* 7日目ボーナスだったかどうか */
        protected bool isSevenDayBonus = false;

        /* 期間中ので突ボーナスだったかどうか */
        protected bool isIrregularBonus = false;

        /* 新しいキャンペーンボーナスがあるかどうか */
        protected bool isCampaignBonus = false;

        /*ボーナスおめでとうメニュー*/
        protected BonusMenu bonusMenu;

        /*ボーナス７日目ペロップアップ要素*/
        protected BonusPopUp sevenDayBonusPopUp;

        /*ボーナス不規則キャンペーンペロップアップ要素*/
        protected BonusPopUp irregularBonusPopUp;

        /*ホーム画面処理クラス*/
        protected HomeView homeView;

		/// <summary>
		///ログインボーナスの表示情報を初期化する
		/// </summary>
		protected void LoginBonusInit() {

			// 表示親オブジェクトを取得
			if (bonusMenu.bonusMenuPanel == null) {
				// Every lookup in this method is guarded by a null check, so a repeated call
				// reuses the cached references instead of searching the hierarchy again. The
				// bonusMenu, sevenDayBonusPopUp and irregularBonusPopUp holders must already
				// exist, because only their fields are assigned here. Order matters: each parent
				// node (bonusMenuPanel, then bonusInfo or bonusDetail) is resolved before the
				// children found relative to it.
				bonusMenu.bonusMenuPanel = RootBaseModel.loginBonusCanvas.FindChild (
					"Offset");
			}

			// ログインボーナス情報の表示位置オブジェクトを取得
			if (bonusMenu.bonusInfo == null) {
				// The seven day slots Item1 to Item7 sit under this node, and every per-slot
				// lookup below is relative to it, so it has to be set before any of them.
				bonusMenu.bonusInfo = bonusMenu.bonusMenuPanel.FindChild (
					"Window/Content/Icons");
			}
            // 上部コメントのオブジェクトを取得
            if (bonusMenu.contextInfo == null)
            {
                // contextInfo is the banner that SetGetMarkOn hides when today is day 1 to 4 and
                // fills with the LoginBonus_00000008 label when today is day 5 to 7.
                bonusMenu.contextInfo = bonusMenu.bonusMenuPanel.FindChild(
                    "Window/Content/Info");
            }

			// 画像のオブジェクトを取得
			if (bonusMenu.item1Image == null) {
				// Each slot uses the same layout: Image for the icon, Month for the day label,
				// GetMark for the stamp, Number for the count and, from slot 2 on, NextInfo for
				// the tomorrow hint.
				bonusMenu.item1Image = bonusMenu.bonusInfo.FindChild (
					"Item1/Image").GetComponent<Image>();
			}  

			// 日付のオブジェクトを取得
			if (bonusMenu.item1Day == null) {
				bonusMenu.item1Day = bonusMenu.bonusInfo.FindChild (
					"Item1/Month");
			}

            //スタンプのオブジェクトを取得
            if (bonusMenu.item1GetMark == null)
            {
                bonusMenu.item1GetMark = bonusMenu.bonusInfo.FindChild(
                    "Item1/GetMark");
            }

			// ボーナスのオブジェクトを取得
			if (bonusMenu.item1Number == null) {
				bonusMenu.item1Number = bonusMenu.bonusInfo.FindChild (
					"Item1/Number").GetComponent<Text>();
			}   

			// 画像のオブジェクトを取得
			if (bonusMenu.item2Image == null) {
				bonusMenu.item2Image = bonusMenu.bonusInfo.FindChild (
					"Item2/Image").GetComponent<Image>();
			}  

			// 日付のオブジェクトを取得
			if (bonusMenu.item2Day == null) {
				bonusMenu.item2Day = bonusMenu.bonusInfo.FindChild (
					"Item2/Month");
			}

            //スタンプのオブジェクトを取得
            if (bonusMenu.item2GetMark == null)
            {
                bonusMenu.item2GetMark = bonusMenu.bonusInfo.FindChild(
                    "Item2/GetMark");
            }

            // ボーナスのオブジェクトを取得
            if (bonusMenu.item2Tomorrow == null)
            {
                // Slot 1 has no NextInfo lookup because the tomorrow hint is only shown on the
                // slot after today, and that is never slot 1.
                bonusMenu.item2Tomorrow = bonusMenu.bonusInfo.FindChild(
                    "Item2/NextInfo");
            }

			// ボーナスのオブジェクトを取得
			if (bonusMenu.item2Number == null) {
				bonusMenu.item2Number = bonusMenu.bonusInfo.FindChild (
					"Item2/Number").GetComponent<Text>();
			}  

			// 画像のオブジェクトを取得
			if (bonusMenu.item3Image == null) {
				bonusMenu.item3Image = bonusMenu.bonusInfo.FindChild (
					"Item3/Image").GetComponent<Image>();
			}  

			// 日付のオブジェクトを取得
			if (bonusMenu.item3Day == null) {
				bonusMenu.item3Day = bonusMenu.bonusInfo.FindChild (
					"Item3/Month");
			}

            //スタンプのオブジェクトを取得
            if (bonusMenu.item3GetMark == null)
            {
                bonusMenu.item3GetMark = bonusMenu.bonusInfo.FindChild(
                    "Item3/GetMark");
            }

			// ボーナスのオブジェクトを取得
            if (bonusMenu.item3Tomorrow == null)
            {
                bonusMenu.item3Tomorrow = bonusMenu.bonusInfo.FindChild(
                    "Item3/NextInfo");
            }

			// ボーナスのオブジェクトを取得
			if (bonusMenu.item3Number == null) {
				bonusMenu.item3Number = bonusMenu.bonusInfo.FindChild (
					"Item3/Number").GetComponent<Text>();
			}  

			// 画像のオブジェクトを取得
			if (bonusMenu.item4Image == null) {
				bonusMenu.item4Image = bonusMenu.bonusInfo.FindChild (
					"Item4/Image").GetComponent<Image>();
			}  

			// 日付のオブジェクトを取得
			if (bonusMenu.item4Day == null) {
				bonusMenu.item4Day = bonusMenu.bonusInfo.FindChild (
					"Item4/Month");
			}

            //スタンプのオブジェクトを取得
            if (bonusMenu.item4GetMark == null)
            {
                bonusMenu.item4GetMark = bonusMenu.bonusInfo.FindChild(
                    "Item4/GetMark");
            }

			// ボーナスのオブジェクトを取得
            if (bonusMenu.item4Tomorrow == null)
            {
                bonusMenu.item4Tomorrow = bonusMenu.bonusInfo.FindChild(
                    "Item4/NextInfo");
            }

			// ボーナスのオブジェクトを取得
			if (bonusMenu.item4Number == null) {
				bonusMenu.item4Number = bonusMenu.bonusInfo.FindChild (
					"Item4/Number").GetComponent<Text>();
			}  

			// 画像のオブジェクトを取得
			if (bonusMenu.item5Image == null) {
				bonusMenu.item5Image = bonusMenu.bonusInfo.FindChild (
					"Item5/Image").GetComponent<Image>();
			}  

			// 日付のオブジェクトを取得
			if (bonusMenu.item5Day == null) {
				bonusMenu.item5Day = bonusMenu.bonusInfo.FindChild (
					"Item5/Month");
			}

            //スタンプのオブジェクトを取得
            if (bonusMenu.item5GetMark == null)
            {
                bonusMenu.item5GetMark = bonusMenu.bonusInfo.FindChild(
                    "Item5/GetMark");
            }

			// ボーナスのオブジェクトを取得
            if (bonusMenu.item5Tomorrow == null)
            {
                bonusMenu.item5Tomorrow = bonusMenu.bonusInfo.FindChild(
                    "Item5/NextInfo");
            }

			// ボーナスのオブジェクトを取得
			if (bonusMenu.item5Number == null) {
				bonusMenu.item5Number = bonusMenu.bonusInfo.FindChild (
					"Item5/Number").GetComponent<Text>();
			}  

			// 画像のオブジェクトを取得
			if (bonusMenu.item6Image == null) {
				bonusMenu.item6Image = bonusMenu.bonusInfo.FindChild (
					"Item6/Image").GetComponent<Image>();
			}  

			// 日付のオブジェクトを取得
			if (bonusMenu.item6Day == null) {
				bonusMenu.item6Day = bonusMenu.bonusInfo.FindChild (
					"Item6/Month");
			}

            //スタンプのオブジェクトを取得
            if (bonusMenu.item6GetMark == null)
            {
                bonusMenu.item6GetMark = bonusMenu.bonusInfo.FindChild(
                    "Item6/GetMark");
            }

			// ボーナスのオブジェクトを取得
            if (bonusMenu.item6Tomorrow == null)
            {
                bonusMenu.item6Tomorrow = bonusMenu.bonusInfo.FindChild(
                    "Item6/NextInfo");
            }

			// ボーナスのオブジェクトを取得
			if (bonusMenu.item6Number == null) {
				bonusMenu.item6Number = bonusMenu.bonusInfo.FindChild (
					"Item6/Number").GetComponent<Text>();
			}  

			// 画像のオブジェクトを取得
			if (bonusMenu.item7Image == null) {
				bonusMenu.item7Image = bonusMenu.bonusInfo.FindChild (
					"Item7/Image").GetComponent<Image>();
			}  

			// 日付のオブジェクトを取得
			if (bonusMenu.item7Day == null) {
				bonusMenu.item7Day = bonusMenu.bonusInfo.FindChild (
					"Item7/Month");
			}

            //スタンプのオブジェクトを取得
            if (bonusMenu.item7GetMark == null)
            {
                bonusMenu.item7GetMark = bonusMenu.bonusInfo.FindChild(
                    "Item7/GetMark");
            }

			// ボーナスのオブジェクトを取得
            if (bonusMenu.item7Tomorrow == null)
            {
                bonusMenu.item7Tomorrow = bonusMenu.bonusInfo.FindChild(
                    "Item7/NextInfo");
            }

			// ボーナスのオブジェクトを取得
			if (bonusMenu.item7Number == null) {
				bonusMenu.item7Number = bonusMenu.bonusInfo.FindChild (
					"Item7/Number").GetComponent<Text>();
			}  

			// ボーナスのオブジェクトを取得
			if (bonusMenu.bonusDetail == null) {
				// TodayLoginItem is the large panel for the current day's reward.
				// LoginBonusDisplay fills it with the icon, the "×" count and a formatted message.
				bonusMenu.bonusDetail = bonusMenu.bonusMenuPanel.FindChild (
					"Window/Content/TodayLoginItem");
			}  

			// 画像のオブジェクトを取得
			if (bonusMenu.todayImage == null) {
				bonusMenu.todayImage = bonusMenu.bonusDetail.FindChild (
					"Back/Image").GetComponent<Image>();
			}  
				
			// ボーナスのオブジェクトを取得
			if (bonusMenu.todayNmber == null) {
				bonusMenu.todayNmber = bonusMenu.bonusDetail.FindChild (
					"Back/Number").GetComponent<Text>();
			}  

			// ボーナスのオブジェクトを取得
			if (bonusMenu.todayRecMsg == null) {
				bonusMenu.todayRecMsg = bonusMenu.bonusDetail.FindChild (
					"Info/Text").GetComponent<Text>();
			}                                  

			//------------------------------------------------------------------------------------

			// 表示親オブジェクトを取得
			if (sevenDayBonusPopUp.bonusPopUpPanel == null) {
				// Both popups are read from identical child paths under different roots,
				// SevenDayLoginOffset here and DischargeLoginOffset below, which is why one
				// BonusPopUp type serves both.
				sevenDayBonusPopUp.bonusPopUpPanel = RootBaseModel.loginBonusCanvas.FindChild (
					"SevenDayLoginOffset");
			}

			// 画像のオブジェクトを取得
			if (sevenDayBonusPopUp.bonusImage == null) {
				sevenDayBonusPopUp.bonusImage = sevenDayBonusPopUp.bonusPopUpPanel.FindChild (
					"BackgroundWindow/ItemWindow/BonusItem").GetComponent<Image>();
			}

			// ボーナスのオブジェクトを取得
			if (sevenDayBonusPopUp.attentionMsg == null) {
				sevenDayBonusPopUp.attentionMsg = sevenDayBonusPopUp.bonusPopUpPanel.FindChild (
					"BackgroundWindow/Contents").GetComponent<Text>();
			}

			// 閉じるのオブジェクトを取得
			if (sevenDayBonusPopUp.closeBtnName == null) {
				sevenDayBonusPopUp.closeBtnName = sevenDayBonusPopUp.bonusPopUpPanel.FindChild (
					"BackgroundWindow/CloseButton/Text").GetComponent<Text>();
			}

			//------------------------------------------------------------------------------------

			// 表示親オブジェクトを取得
			if (irregularBonusPopUp.bonusPopUpPanel == null) {
				irregularBonusPopUp.bonusPopUpPanel = RootBaseModel.loginBonusCanvas.FindChild (
					"DischargeLoginOffset");
			}

			// 画像のオブジェクトを取得
			if (irregularBonusPopUp.bonusImage == null) {
				irregularBonusPopUp.bonusImage = irregularBonusPopUp.bonusPopUpPanel.FindChild (
					"BackgroundWindow/ItemWindow/BonusItem").GetComponent<Image>();
			}

			// ボーナスのオブジェクトを取得
			if (irregularBonusPopUp.attentionMsg == null) {
				irregularBonusPopUp.attentionMsg = irregularBonusPopUp.bonusPopUpPanel.FindChild (
					"BackgroundWindow/Contents").GetComponent<Text>();
			}

			// 閉じるのオブジェクトを取得
			if (irregularBonusPopUp.closeBtnName == null) {
				irregularBonusPopUp.closeBtnName = irregularBonusPopUp.bonusPopUpPanel.FindChild (
					"BackgroundWindow/CloseButton/Text").GetComponent<Text>();
			}
            //新しいキャンペーンを得るするのオブジェクトを取得
            if (bonusMenu.campaignOffset == null)
            {
                // The campaign panel hangs directly off the login bonus canvas beside Offset, so
                // it is found from the canvas rather than from bonusMenuPanel.
                bonusMenu.campaignOffset = RootBaseModel.loginBonusCanvas.FindChild(
                    "CampaignOffset");
            }
            // ログインボーナス情報の表示位置オブジェクトを取得
            if (bonusMenu.campaignBonusInfo == null)
            {
                bonusMenu.campaignBonusInfo = bonusMenu.campaignOffset.FindChild(
                    "Window/Content/Icons");
            }
            // 上部コメントのオブジェクトを取得
            if (bonusMenu.campaignContextInfo == null)
            {
                bonusMenu.campaignContextInfo = bonusMenu.campaignOffset.FindChild(
                    "Window/Info");
            }
            //　上部コメント内容オブジェクトを取得
            if (bonusMenu.campaignInfoMsg == null)
            {
                // This path is relative to campaignContextInfo, so that field has to be resolved
                // just before it.
                bonusMenu.campaignInfoMsg = bonusMenu.campaignContextInfo.FindChild(
                    "Window/Text").GetComponent<Text>();
            }

            //ホーム画面処理クラスを取得する
            if (homeView == null)
            {
                // homeView is found under RootBaseModel.homeContextRoot, not under the login bonus
                // canvas. NoticInfoDisplay calls it whenever the news posting is skipped, so it
                // must be set before that method runs.
                homeView = RootBaseModel.homeContextRoot.FindChild(
                "HomeView").GetComponent<HomeView>();
            }
			// UIテキスト情報のデフォルト値を初期化する
			InitLoginBonusUIDefault();
		}


		/// <summary>
		///UIテキスト情報のデフォルト値を初期化する
		/// </summary>
		private void InitLoginBonusUIDefault()
		{
            // These are default texts for the seven-day popup. LoginBonusDisplay overwrites
            // attentionMsg with the same label, formatted with the reward's itemName, when a day-7
            // bonus applies. The irregular popup gets no defaults here.
            sevenDayBonusPopUp.attentionMsg.text = LabelUtils.GetLabel("LoginBonus_00000005");
            sevenDayBonusPopUp.closeBtnName.text = LabelUtils.GetLabel("LoginBonus_00000007");
		}

        /// <summary>
        /// ボーナス名称を取得する    
        /// </summary>
        public string GetBonusUnit(PresentCategory bonusType) {
            // Star, FreeStar, Vitality and Parts share the CommonUnit_00000001 unit word, Gold
            // uses CommonUnit_00000002 and Machine uses CommonUnit_00000003. Any other category
            // returns the empty string, so the unit slot in a formatted message prints nothing for
            // it.
            string bonusUnit = string.Empty;

            switch(bonusType){
                case PresentCategory.Star :
                case PresentCategory.FreeStar:
                case PresentCategory.Vitality :
                case PresentCategory.Parts :
                    bonusUnit = LabelUtils.GetLabel("CommonUnit_00000001");
                    break;
                case PresentCategory.Gold :
                    bonusUnit = LabelUtils.GetLabel("CommonUnit_00000002");
                    break;
                case PresentCategory.Machine :
                    bonusUnit = LabelUtils.GetLabel("CommonUnit_00000003");
                    break;
                default :
                    break;
            }

            return bonusUnit;
        }

        /// <summary>
        /// ボーナス画像を取得する    
        /// </summary>
        public Sprite GetPopUpBonusItemIcon(SpecialBonus item) {
            // itemType is stored as a number and cast to PresentCategory. A value that matches no
            // listed case returns null.
            PresentCategory bonusType = (PresentCategory)item.itemType;

            Sprite sp = null;
            switch(bonusType){
                case PresentCategory.Star :
                case PresentCategory.FreeStar:
                    // Popup icons use the Corfirm_item_* sprites, while menu slots use the Item_*
                    // sprites in SwitchIconForMenuBonusItem. Resources.Load returns null when no
                    // asset is at the path, and the "as Sprite" cast also yields null if the asset
                    // is not a Sprite.
                    sp = Resources.Load(new StringBuilder("Sprite/LoginBonus/")
                        .Append("Corfirm_item_star").ToString(), typeof(Sprite)) as Sprite;
                    break;
                case PresentCategory.Gold :
                    sp = Resources.Load(new StringBuilder("Sprite/LoginBonus/")
                        .Append("Corfirm_item_gold").ToString(), typeof(Sprite)) as Sprite;
                    break;
                case PresentCategory.Vitality :
                    sp = Resources.Load(new StringBuilder("Sprite/LoginBonus/")
                        .Append("Corfirm_item_vitality").ToString(), typeof(Sprite)) as Sprite;
                    break;
                case PresentCategory.Machine :
                    // Machines always pass the fixed third argument 7, while parts pass their own
                    // partType. The meaning of that argument is decided inside GetCarSprite.
                    sp = RootManageSingleton.Instance().GetCarSprite(item.itemId ,
                        "sprite" , 
                        7);
                    break;
                case PresentCategory.Parts :
                    sp = RootManageSingleton.Instance().GetCarSprite(item.itemId ,
                        "sprite" , 
                        item.partType);
                    break;
                default :
                    break;
            }

            return sp;
        }

        /// <summary>
        /// ログインボーナスページを表示する  
        /// </summary>
        public void LoginBonusDisplay(LoginBonusModel loginBonus) {
            // Only one of the two weekly lists is shown. The first-week list wins whenever it has
            // entries, and the looping-week list is used only otherwise. The campaign section
            // after them runs regardless of that choice.
            List<CommonBonus> firstWeekTempList = loginBonus.firstSevenDayBonusList;
            List<CommonBonus> loopWeekTempList = loginBonus.loopWeekBonusList;

            SpecialBonus sevenDayBonusTemp = loginBonus.sevenDayBonus;
            SpecialBonus irregularBonusTemp = loginBonus.irregularBonus;
            List<CommonBonus> campaignLoginBonusListTemp = loginBonus.campaignLoginBonusList;
            // todayIndex stays 0 when no collected day is found. In that case SetGetMarkOn is not
            // called and the today panel is not written, so it keeps whatever it showed before.
            int todayIndex = 0;
            //ボイス設定を行う
            switch (UnityEngine.Random.Range(0, 3))
            {
                // The integer overload of UnityEngine.Random.Range excludes its upper bound, so
                // the value is 0, 1 or 2 and each of the three voice ids is picked with equal
                // chance.
                case 0:
                    dispatcher.Dispatch("PlayVoice", "006");
                    break;
                case 1:
                    dispatcher.Dispatch("PlayVoice", "007");
                    break;
                case 2:
                    dispatcher.Dispatch("PlayVoice", "008");
                    break;
                default :
                    break;
            }

            //トップ画面をレイキャストをオフにする。
            RootBaseModel.homeUiCanvas.GetComponent<GraphicRaycaster>().enabled = false;

            //ログインボーナスキャンバスを表示
            ComponentUtils.SetActiveTransform(RootBaseModel.loginBonusCanvas, true);

            //ウェブビュー表示画面をアクティブしない
            ComponentUtils.SetActiveTransform(RootBaseModel.webviewCanvas, false);

            //初めて7日間表示
            if (firstWeekTempList != null && firstWeekTempList.Count > 0)
            {
                // Slot icons are looked up by day number 1 to 7, so the list must contain an entry
                // for each of those days.
                bonusMenu.item1Image.sprite = SwitchIconForMenuBonusItem(1, firstWeekTempList);
                bonusMenu.item2Image.sprite = SwitchIconForMenuBonusItem(2, firstWeekTempList);
                bonusMenu.item3Image.sprite = SwitchIconForMenuBonusItem(3, firstWeekTempList);
                bonusMenu.item4Image.sprite = SwitchIconForMenuBonusItem(4, firstWeekTempList);
                bonusMenu.item5Image.sprite = SwitchIconForMenuBonusItem(5, firstWeekTempList);
                bonusMenu.item6Image.sprite = SwitchIconForMenuBonusItem(6, firstWeekTempList);
                bonusMenu.item7Image.sprite = SwitchIconForMenuBonusItem(7, firstWeekTempList);

                // Sorting by day descending and taking the first entry with getFlag 1 gives the
                // latest collected day. For days 1 to 7 with getFlag 1 on days 1, 2 and 3, the
                // result is the day 3 entry, so todayIndex becomes 3.
                var firstWeekTempList1 = firstWeekTempList.OrderByDescending(y => y.day);

                var today =
                    (from x in firstWeekTempList1
                        where x.getFlag == 1
                        select x).FirstOrDefault();

                if (today != null)
                {
                    //今日
                    todayIndex = today.day;
                    // Passing true hides every Month label in the first week. The looping branch
                    // passes false, so the labels stay visible there.
                    SetGetMarkOn(todayIndex, firstWeekTempList, true);
                    bonusMenu.todayImage.sprite = SwitchIconForMenuBonusItem(todayIndex, firstWeekTempList);


                    // Days 1 to 6 only fill the today panel. Day 7 fills it only when
                    // sevenDayBonus exists with consecutiveDays equal to 7; in that case it also
                    // prepares the seven-day popup and sets isSevenDayBonus.
                    if (todayIndex < 7)
                    {
                        bonusMenu.todayNmber.text =
                            "×" + today.number;
                        bonusMenu.todayRecMsg.text =
                            string.Format(LabelUtils.GetLabel("LoginBonus_00000001"),
                            today.itemName, today.number, GetBonusUnit((PresentCategory)today.itemType));
                    }
                    else if (todayIndex == 7 &&
                        sevenDayBonusTemp != null && sevenDayBonusTemp.consecutiveDays == 7)
                    {
                        //７日目ボーナス
                        isSevenDayBonus = true;
                        bonusMenu.todayNmber.text =
                            "×" + today.number;
                        bonusMenu.todayRecMsg.text =
                            string.Format(LabelUtils.GetLabel("LoginBonus_00000001"),
                                today.itemName, today.number, GetBonusUnit((PresentCategory)today.itemType));
                        // The LoginBonus_00000005 label that InitLoginBonusUIDefault set is now
                        // formatted with the seven-day reward's itemName. Its icon comes from the
                        // popup sprite set, not from the menu set.
                        sevenDayBonusPopUp.attentionMsg.text =
                            string.Format(LabelUtils.GetLabel("LoginBonus_00000005"),
                            sevenDayBonusTemp.itemName);
                        sevenDayBonusPopUp.bonusImage.sprite = GetPopUpBonusItemIcon(sevenDayBonusTemp);
                    }
                }
            }
            else if (loopWeekTempList != null && loopWeekTempList.Count > 0)
            {
                //画像を表示
                bonusMenu.item1Image.sprite = SwitchIconForMenuBonusItem(1, loopWeekTempList);
                bonusMenu.item2Image.sprite = SwitchIconForMenuBonusItem(2, loopWeekTempList);
                bonusMenu.item3Image.sprite = SwitchIconForMenuBonusItem(3, loopWeekTempList);
                bonusMenu.item4Image.sprite = SwitchIconForMenuBonusItem(4, loopWeekTempList);
                bonusMenu.item5Image.sprite = SwitchIconForMenuBonusItem(5, loopWeekTempList);
                bonusMenu.item6Image.sprite = SwitchIconForMenuBonusItem(6, loopWeekTempList);
                bonusMenu.item7Image.sprite = SwitchIconForMenuBonusItem(7, loopWeekTempList);

                // This is the same latest-collected-day search as in the first-week branch. Here
                // the test is todayIndex <= 7, so a day 7 entry fills the today panel directly and
                // no seven-day popup is prepared.
                var loopWeekTempList1 = loopWeekTempList.OrderByDescending(y => y.day);

                var today =
                    (from x in loopWeekTempList1
                        where x.getFlag == 1
                        select x).FirstOrDefault();

                if (today != null)
                {
                    todayIndex = today.day;
                    SetGetMarkOn(todayIndex, loopWeekTempList, false);
                    bonusMenu.todayImage.sprite = SwitchIconForMenuBonusItem(todayIndex, loopWeekTempList);

                    if (todayIndex <= 7)
                    {
                        bonusMenu.todayNmber.text =
                            "×" + today.number;
                        bonusMenu.todayRecMsg.text =
                            string.Format(LabelUtils.GetLabel("LoginBonus_00000001"),
                            today.itemName, today.number, GetBonusUnit((PresentCategory)today.itemType));
                    }

                    // The irregular popup is prepared only inside the today != null branch. It
                    // therefore needs at least one collected day in the looping list and an
                    // irregularBonus with a positive consecutiveDays. The LoginBonus_00000006
                    // label is formatted with the item name, consecutiveDays and the unit word.
                    if (irregularBonusTemp != null && irregularBonusTemp.consecutiveDays > 0)
                    {
                        isIrregularBonus = true;
                        irregularBonusPopUp.attentionMsg.text =
                            string.Format(LabelUtils.GetLabel("LoginBonus_00000006"),
                            irregularBonusTemp.itemName, irregularBonusTemp.consecutiveDays,
                            GetBonusUnit((PresentCategory)irregularBonusTemp.itemType));
                        irregularBonusPopUp.bonusImage.sprite = GetPopUpBonusItemIcon(irregularBonusTemp);
                    }
                }
            }

            //キャンペーンをイベントを表示
            if (campaignLoginBonusListTemp != null && campaignLoginBonusListTemp.Count != 0)
            {
                // isCampaignBonus is set as soon as the campaign list has any entry, before any
                // slot is filled.
                isCampaignBonus = true;

                //キャンペーンボーナスを日で昇順
                var campaignLoginBonusList = campaignLoginBonusListTemp.OrderBy(
                    x => x.day).ToList();

                // Three views of the same list are used. The ascending copy drives the slots in
                // day order. The descending view finds the latest collected day as today, which
                // may be null. today2 is simply the entry with the highest day. Example: for days
                // 1 to 4 with getFlag 1, 1, 0, 0, today is the day 2 entry and today2 is the day 4
                // entry, and both item names go into the LoginBonus_00000010 message.
                var campaignLoginBonusList1 =
                    campaignLoginBonusListTemp.OrderByDescending(x => x.day);
                var today =
                    (campaignLoginBonusList1.Where(
                        j => j.getFlag == 1).FirstOrDefault());

                var today2 = campaignLoginBonusListTemp.OrderByDescending(
                    x => x.day).ToList()[0];

                // The loop stops at whichever is smaller, the number of child slots or the number
                // of campaign entries. Slots past the end of the list are neither activated nor
                // changed here.
                for (int i = 0; i < bonusMenu.campaignBonusInfo.childCount; i++)
                {
                    if (i + 1 > campaignLoginBonusList.Count)
                    {
                        break;
                    }
                    // GetChild(i) follows the slots' order in the hierarchy, so the first child
                    // shows the lowest day.
                    Transform eventSlot = bonusMenu.campaignBonusInfo.GetChild(i);
                    ComponentUtils.SetActiveTransform(eventSlot, true);
                    eventSlot.FindChild("Back/Number")
                        .GetComponent<Text>().text
                        = new StringBuilder("x")
                        .Append(campaignLoginBonusList[i].number.ToString()).ToString();
                    // The slot icon is looked up by the entry's own day, so two entries that share
                    // a day would both show the icon of the first match.
                    eventSlot.FindChild("Back/Image")
                        .GetComponent<Image>().sprite
                        = SwitchIconForMenuBonusItem(campaignLoginBonusList[i].day, campaignLoginBonusList);
                    // Convert.ToBoolean on an integer is true for any nonzero value. A collected
                    // slot always shows its stamp. The stamp animation plays only on the last
                    // slot, or on a collected slot whose next slot is uncollected. With getFlag 1,
                    // 1, 0, 0, only slot index 1 animates.
                    if (Convert.ToBoolean(campaignLoginBonusList[i].getFlag))
                    {
                        ComponentUtils.SetActiveTransform(eventSlot.FindChild(
                            "Back/GetMark"), true);
                        // The unsorted list has the same count as the sorted copy, so this test
                        // finds the final entry. Handling it first keeps the i + 1 index below
                        // within range.
                        if (i == campaignLoginBonusListTemp.Count - 1)
                        {
                            eventSlot.FindChild("Back/GetMark")
                                .GetComponent<Animator>().Play(
                                    "LoginStamp@Display");
                        }
                        else
                        {
                            if (!Convert.ToBoolean(campaignLoginBonusList[i + 1].getFlag))
                            {
                                eventSlot.FindChild("Back/GetMark")
                                    .GetComponent<Animator>().Play(
                                        "LoginStamp@Display");
                            }
                        }
                    }

                    // An entry with a nonzero special value swaps the slot's Back image to the
                    // campainglogin_base_y sprite. All other slots keep their current background.
                    if (Convert.ToBoolean(campaignLoginBonusList[i].special))
                    {
                        eventSlot.FindChild("Back")
                                 .GetComponent<Image>().sprite = Resources.Load<Sprite>(new StringBuilder(
                                          "Sprite/LoginBonus/").Append(
                                                  "campainglogin_base_y").ToString());
                    }
                }

                // 表示のメッセージ
                bonusMenu.campaignInfoMsg.text =
                    string.Format(LabelUtils.GetLabel("LoginBonus_00000010"),
                    today2.itemName, today != null ? today.itemName : string.Empty);
            }
        }

		/// <summary>
		///ログインボーナス表示スタンプ決まる
		/// </summary>
		protected void SetGetMarkOn(int today , List<CommonBonus> bonusList , bool firstWeek)
		{
			// Slot i shows entry bonusList[i], so the list must hold at least seven entries
			// ordered so that index i is day i + 1; comparing today - 1 with i relies on the same
			// order. Each slot gets its "×" count and a stamp when getFlag is 1. The slot matching
			// today also has its stamp forced on and animated, and the next slot's NextInfo shows
			// LoginBonus_00000009. A today of 0 or above 7 matches no slot, so nothing animates.
			for (int i = 0; i < 7; i++)
			{
				//switch文　７日ログイン決める
				switch (i)
				{
					case 0:
						{
							bonusMenu.item1Number.text = 
								"×" + bonusList[i].number;

							if (bonusList[i].getFlag == 1)
							{
                                ComponentUtils.SetActiveTransform(bonusMenu.item1GetMark, true);
							}
                            // Example: today 1 matches i 0. The stamp is activated before Play,
                            // because an Animator on an inactive object does not animate. Slot 2
                            // then shows the tomorrow hint and the banner is hidden.
                            if (today - 1 == i)
                            {
                                ComponentUtils.SetActiveTransform(bonusMenu.item1GetMark, true);
                                //スタンプ設定
                                bonusMenu.item1GetMark.GetComponent<Animator>().Play(
                                            "LoginStamp@Display");
                                ComponentUtils.SetActiveTransform(bonusMenu.item2Tomorrow, true);
                                bonusMenu.item2Tomorrow.FindChild("Text").
                                GetComponent<Text>().text = LabelUtils.GetLabel("LoginBonus_00000009");
                                ComponentUtils.SetActiveTransform(bonusMenu.contextInfo, false);
                            }
							//初めて７日かループの７日の状況によって決まる
							ComponentUtils.SetActiveTransform(bonusMenu.item1Day, !firstWeek);

							break;
						}
					case 1:
						{
							bonusMenu.item2Number.text =
								"×" + bonusList[i].number;

							if (bonusList[i].getFlag == 1)
							{
                                ComponentUtils.SetActiveTransform(bonusMenu.item2GetMark, true);
							}
                            if (today - 1 == i)
                            {
                                ComponentUtils.SetActiveTransform(bonusMenu.item2GetMark, true);
                                //スタンプ設定
                                bonusMenu.item2GetMark.GetComponent<Animator>().Play(
                                            "LoginStamp@Display");
                                ComponentUtils.SetActiveTransform(bonusMenu.item3Tomorrow, true);
                                bonusMenu.item3Tomorrow.FindChild("Text").
                                GetComponent<Text>().text = LabelUtils.GetLabel("LoginBonus_00000009");
                                ComponentUtils.SetActiveTransform(bonusMenu.contextInfo, false);
                            }
							//初めて７日かループの７日の状況によって決まる
							ComponentUtils.SetActiveTransform(bonusMenu.item2Day, !firstWeek);
							break;
						}
					case 2:
						{
							bonusMenu.item3Number.text =
								"×" + bonusList[i].number;

							if (bonusList[i].getFlag == 1)
							{
                                ComponentUtils.SetActiveTransform(bonusMenu.item3GetMark, true);
							}
                            // Example: today 3 matches i 2. Slot 3 is stamped with the animation,
                            // slot 4 shows the tomorrow hint and the banner stays hidden.
                            if (today - 1 == i)
                            {
                                ComponentUtils.SetActiveTransform(bonusMenu.item3GetMark, true);
                                //スタンプ設定
                                bonusMenu.item3GetMark.GetComponent<Animator>().Play(
                                            "LoginStamp@Display");
                                ComponentUtils.SetActiveTransform(bonusMenu.item4Tomorrow, true);
                                bonusMenu.item4Tomorrow.FindChild("Text").
                                GetComponent<Text>().text = LabelUtils.GetLabel("LoginBonus_00000009");
                                ComponentUtils.SetActiveTransform(bonusMenu.contextInfo, false);
                            }
							//初めて７日かループの７日の状況によって決まる
							ComponentUtils.SetActiveTransform(bonusMenu.item3Day, !firstWeek);
							break;
						}
					case 3:
						{
							bonusMenu.item4Number.text =
								"×" + bonusList[i].number;
							if (bonusList[i].getFlag == 1)
							{
                                ComponentUtils.SetActiveTransform(bonusMenu.item4GetMark, true);
							}
                            if (today - 1 == i)
                            {
                                ComponentUtils.SetActiveTransform(bonusMenu.item4GetMark, true);
                                //スタンプ設定
                                bonusMenu.item4GetMark.GetComponent<Animator>().Play(
                                            "LoginStamp@Display");
                                ComponentUtils.SetActiveTransform(bonusMenu.item5Tomorrow, true);
                                bonusMenu.item5Tomorrow.FindChild("Text").
                                GetComponent<Text>().text = LabelUtils.GetLabel("LoginBonus_00000009");
                                ComponentUtils.SetActiveTransform(bonusMenu.contextInfo, false);
                            }
							//初めて７日かループの７日の状況によって決まる
							ComponentUtils.SetActiveTransform(bonusMenu.item4Day, !firstWeek);
							break;
						}
					case 4:
						{
							bonusMenu.item5Number.text =
								"×" + bonusList[i].number;
							if (bonusList[i].getFlag == 1)
							{
                                ComponentUtils.SetActiveTransform(bonusMenu.item5GetMark, true);
							}
                            if (today - 1 == i)
                            {
                                ComponentUtils.SetActiveTransform(bonusMenu.item5GetMark, true);
                                //スタンプ設定
                                bonusMenu.item5GetMark.GetComponent<Animator>().Play(
                                            "LoginStamp@Display");
                                ComponentUtils.SetActiveTransform(bonusMenu.item6Tomorrow, true);
                                // From day 5 on, the banner contextInfo is switched back on and
                                // given LoginBonus_00000008, while days 1 to 4 hide it.
                                ComponentUtils.SetActiveTransform(bonusMenu.contextInfo, true);
                                bonusMenu.item6Tomorrow.FindChild("Text").
                                GetComponent<Text>().text = LabelUtils.GetLabel("LoginBonus_00000009");
                                bonusMenu.contextInfo.FindChild("Text").
            GetComponent<Text>().text = LabelUtils.GetLabel("LoginBonus_00000008");
                            }
							//初めて７日かループの７日の状況によって決まる
							ComponentUtils.SetActiveTransform(bonusMenu.item5Day, !firstWeek);
							break;
						}
					case 5:
						{
							bonusMenu.item6Number.text =
								"×" + bonusList[i].number;
							if (bonusList[i].getFlag == 1)
							{
								ComponentUtils.SetActiveTransform(bonusMenu.item6GetMark, true);
							}
                            if (today - 1 == i)
                            {
                                ComponentUtils.SetActiveTransform(bonusMenu.item6GetMark, true);
                                //スタンプ設定
                                bonusMenu.item6GetMark.GetComponent<Animator>().Play(
                                            "LoginStamp@Display");
                                ComponentUtils.SetActiveTransform(bonusMenu.item7Tomorrow, true);
                                ComponentUtils.SetActiveTransform(bonusMenu.contextInfo, true);
                                bonusMenu.item7Tomorrow.FindChild("Text").
                                GetComponent<Text>().text = LabelUtils.GetLabel("LoginBonus_00000009");
                                bonusMenu.contextInfo.FindChild("Text").
            GetComponent<Text>().text = LabelUtils.GetLabel("LoginBonus_00000008");
                            }
							//初めて７日かループの７日の状況によって決まる
							ComponentUtils.SetActiveTransform(bonusMenu.item6Day, !firstWeek);
							break;
						}
					case 6:
						{
							bonusMenu.item7Number.text =
								"×" + bonusList[i].number;
							if (bonusList[i].getFlag == 1)
							{
								ComponentUtils.SetActiveTransform(bonusMenu.item7GetMark, true);
							}
                            if (today - 1 == i)
                            {
                                ComponentUtils.SetActiveTransform(bonusMenu.item7GetMark, true);
                                //スタンプ設定
                                bonusMenu.item7GetMark.GetComponent<Animator>().Play(
                                            "LoginStamp@Display");
                                // Day 7 has no following slot, so only the stamp and the banner
                                // are set.
                                ComponentUtils.SetActiveTransform(bonusMenu.contextInfo, true);
                                bonusMenu.contextInfo.FindChild("Text").
GetComponent<Text>().text = LabelUtils.GetLabel("LoginBonus_00000008");
                            }
							//初めて７日かループの７日の状況によって決まる
							ComponentUtils.SetActiveTransform(bonusMenu.item7Day, !firstWeek);
							break;
						}
				}
			}
		}

        /// <summary>
        /// ボーナスのアイテムの表示アイコンを入り替え
        /// </summary>
        public Sprite SwitchIconForMenuBonusItem(int number, List<CommonBonus> bonusListTemp)
        {

            // The list must hold an entry whose day equals number. If it does not, FirstOrDefault
            // returns null, and reading itemType on it throws NullReferenceException.
            Sprite sp = null;
            var bonusData = bonusListTemp.FirstOrDefault(x => x.day == number);
            switch ((PresentCategory)bonusData.itemType)
            {
                // Menu slots use the Item_* sprites, while GetPopUpBonusItemIcon uses
                // Corfirm_item_* for the same categories. An unlisted category returns null and
                // leaves the Image with no sprite.
                case PresentCategory.Star:
                case PresentCategory.FreeStar:
                    sp = Resources.Load(new StringBuilder("Sprite/LoginBonus/")
                        .Append("Item_star").ToString(), typeof(Sprite)) as Sprite;
                    break;
                case PresentCategory.Gold:
                    sp = Resources.Load(new StringBuilder("Sprite/LoginBonus/")
                        .Append("Item_gold").ToString(), typeof(Sprite)) as Sprite;
                    break;
                case PresentCategory.Vitality:
                    sp = Resources.Load(new StringBuilder("Sprite/LoginBonus/")
                        .Append("Item_vitality").ToString(), typeof(Sprite)) as Sprite;
                    break;
                case PresentCategory.Machine:
                    // The fixed 7 for machines and partType for parts mirror the arguments
                    // GetPopUpBonusItemIcon passes to GetCarSprite.
                    sp = RootManageSingleton.Instance().GetCarSprite(bonusData.itemId ,
                        "sprite" , 
                        7);
                    break;
                case PresentCategory.Parts:
                    sp = RootManageSingleton.Instance().GetCarSprite( bonusData.itemId ,
                        "sprite" , 
                        bonusData.partType);
                    break;
                default:
                    break;
            }

            return sp;
        }

        /// <summary>
        /// ニュースリスト表示
        /// </summary>
        public void NoticInfoDisplay(List<NoticeInfo> argList)
        {
            // Each early exit hands control to homeView.ReivewDisplay instead, so every call ends
            // either in that call or in opening the news posting. Only the first notice is
            // examined; its serverDate, startDate, endDate and url decide everything.
            if (argList == null || argList.Count == 0)
            {   //返したら、ニュース表示できません
                homeView.ReivewDisplay();
                return;
            }

            //ニュース情報を取得する
            noticeInfoList = argList;

            // The stored value is the ten-character serverDate prefix saved the last time the
            // posting opened. When nothing is stored, the given default is returned.
            string insertingNewsOpenTime = PlayerPrefsUtils.GetStringFromPlayerPrefs(
                "InsertingNewsOpenTime", string.Empty);

            // Because only the first ten characters are compared, the posting opens at most once
            // per prefix. Later calls with the same prefix go straight to homeView.ReivewDisplay.
            string nowTime = argList[0].serverDate.Substring(
                0, 10);

            if (insertingNewsOpenTime.Equals(nowTime))
            {
                homeView.ReivewDisplay();
                return;
            }

            // Convert.ToDateTime parses with the current culture and throws FormatException on
            // text it cannot read. The range test below is inclusive, so a serverDate exactly
            // equal to startDate or endDate still opens the posting.
            DateTime startDay = Convert.ToDateTime(argList[0].startDate);
            DateTime endDay = Convert.ToDateTime(argList[0].endDate);
            DateTime dateN = Convert.ToDateTime(argList[0].serverDate);

            if (dateN < startDay || dateN > endDay)
            {
                homeView.ReivewDisplay();
                return;
            }

            // The same four labels are written to both the home set and the event set of texts in
            // homeParameters.
            homeParameters.homeNewsText.text = LabelUtils.GetLabel("Home_00000001");

            homeParameters.homeUpdateText.text = LabelUtils.GetLabel("Home_00000005");
            homeParameters.homeFailureText.text = LabelUtils.GetLabel("Home_00000006");
            homeParameters.homeEventText.text = LabelUtils.GetLabel("Home_00000007");

            homeParameters.eventNewsText.text = LabelUtils.GetLabel("Home_00000001");
            homeParameters.eventUpdateText.text = LabelUtils.GetLabel("Home_00000005");
            homeParameters.eventFailureText.text = LabelUtils.GetLabel("Home_00000006");
            homeParameters.eventEventText.text = LabelUtils.GetLabel("Home_00000007");

            // newsOpenUrl, homeParameters and OpenNewsPosting are members inherited from
            // HomeFriend. The url is stored before the posting opens.
            newsOpenUrl = argList[0].url;

            // The prefix is saved before opening, so the next call with the same prefix takes the
            // early exit above.
            PlayerPrefsUtils.SetStringToPlayerPrefs(
                "InsertingNewsOpenTime", nowTime);
            OpenNewsPosting(true);

            // The news list button is made non-interactable when the posting opens; this method
            // never turns it back on.
            homeParameters.homeNewsListButton.GetComponent<Button>().interactable = false;
        }
		
		#region 画面クラス

		/// <summary>
		///ログインボーナスメニュし画面要素
		/// </summary>
		protected class BonusMenu
		{
			/// <summary>
			/// Every field in this holder is filled by LoginBonusInit. Slots item1 to item7 map to
			/// days 1 to 7 and to indexes 0 to 6 in SetGetMarkOn.
			/// </summary>
			public Transform bonusMenuPanel;
			public Transform bonusInfo;
			public Transform bonusDetail;

            /// <summary>
            /// This is the banner that SetGetMarkOn hides or fills depending on today's slot.
            /// </summary>
            public Transform contextInfo;

			public Image item1Image;
			public Transform item1Day;
            public Transform item1GetMark;
			public Text item1Number;

			public Image item2Image;
			public Transform item2Day;
            public Transform item2GetMark;
			/// <summary>
			/// NextInfo exists from slot 2 upward because the hint is always placed one slot after
			/// today.
			/// </summary>
			public Transform item2Tomorrow;
			public Text item2Number;

			public Image item3Image;
			public Transform item3Day;
            public Transform item3GetMark;
			public Transform item3Tomorrow;
			public Text item3Number;

			public Image item4Image;
			public Transform item4Day;
            public Transform item4GetMark;
			public Transform item4Tomorrow;
			public Text item4Number;

			public Image item5Image;
			public Transform item5Day;
            public Transform item5GetMark;
			public Transform item5Tomorrow;
			public Text item5Number;

			public Image item6Image;
			public Transform item6Day;
            public Transform item6GetMark;
			public Transform item6Tomorrow;
			public Text item6Number;

			public Image item7Image;
			public Transform item7Day;
            public Transform item7GetMark;
			public Transform item7Tomorrow;
			public Text item7Number;

			/// <summary>
			/// todayImage, todayNmber and todayRecMsg belong to the TodayLoginItem panel that shows
			/// the current day's reward.
			/// </summary>
			public Image todayImage;
			public Text todayNmber;
			public Text todayRecMsg;

			/// <summary>
			/// The campaign fields are resolved from the canvas-level CampaignOffset node;
			/// campaignBonusInfo's children are the slots filled in LoginBonusDisplay.
			/// </summary>
			public Transform campaignOffset;
            public Transform campaignBonusInfo;
            public Transform campaignContextInfo;
            public Text campaignInfoMsg;
		}

		/// <summary>
		///ボーナス要素
		/// </summary>
		protected class BonusPopUp
		{
			/// <summary>
			/// The seven-day and irregular popups share this shape. bonusPopUpPanel is the root
			/// from which the other three fields are looked up.
			/// </summary>
			public Transform bonusPopUpPanel;
			public Image bonusImage;
			public Text attentionMsg;
			public Text closeBtnName;
		}

		#endregion
	}
}
