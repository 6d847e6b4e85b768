/*
 * Base view for the gift inbox screen. It caches UI references found by hierarchy path under
 * shared canvases, sets default labels, enables or greys the paging arrows, clears the present
 * list, and checks whether receiving a present would exceed the parts or machine cap. InboxInit
 * must run first, because every other method dereferences the references it stores in
 * presentParames and errPopUpParames. presentList holds the PresentModel entries that
 * CheckInboxPartsAndMachieMax searches and DeleteInboxListUI empties. The error popup ties the
 * methods together: the cap check disables input on the inbox canvas, and InboxInit's close-button
 * label and InboxCloseHandle's raycaster reset belong to that popup flow.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace BrateRel.vt.root {
	public class HomeInboxViewBase : HomeBaseView {

		protected int presentCurPageId;
		protected PresentUpdateParams presentComParams = new PresentUpdateParams ();
		protected List<PresentModel> presentList = new List<PresentModel> ();
		/// <summary>
		/// Inboxの共通Parames
		/// </summary>
		protected InboxParames inboxCommon = new InboxParames ();
		/// <summary>
		/// Presentのリストに関するParames
		/// </summary>
		protected PresentParames presentParames = new PresentParames ();
		/// <summary>
		/// エラーポップアップParames
		/// </summary>
		protected InboxErrPopUpParames errPopUpParames = new InboxErrPopUpParames ();

		/// <summary>
		/// Inbox画面の初期化
		/// </summary>
		protected void InboxInit(){
			// Resets the static flag shared through HomeBaseView on every call, including calls
			// where all references are already cached.
			HomeBaseView.DbRequestIng = false;
			// Each lookup below runs only while its field is null, so later calls reuse the first
			// references. FindChild returns null for a missing path, and a chained GetComponent
			// would then throw a NullReferenceException.
			if (inboxCommon.mailCountTrs == null) {
				inboxCommon.mailCountTrs = RootBaseModel.homeOffset.FindChild ("Top/InboxButton/Star");
			}

			if (inboxCommon.mailCount == null) {
				// Depends on mailCountTrs, which is filled just above; if that path was missing,
				// this line throws.
				inboxCommon.mailCount = inboxCommon.mailCountTrs.FindChild ("Text").GetComponent<Text> ();
			}

			// Unlike the cached fields, this is a local and is looked up again on every call.
			Transform inboxTrs = RootBaseModel.giftInboxCanvas.FindChild ("Offset/Background/Contents");

			if (presentParames.presentParent == null) {
				presentParames.presentParent = inboxTrs.FindChild ("PresentList/ScrollRect");
			}

			if (presentParames.scrollbar == null) {
				presentParames.scrollbar = inboxTrs.FindChild ("PresentList/Scrollbar");
			}

			if (presentParames.frontPageButton == null) {
				presentParames.frontPageButton = inboxTrs.FindChild ("Info/LeftArrow/Button").GetComponent<Button> ();
			}

			if (presentParames.frontPageImage == null) {
				presentParames.frontPageImage = inboxTrs.FindChild ("Info/LeftArrow/Button/Image").GetComponent<Image> ();
			}

			if (presentParames.pageFooter == null) {
				presentParames.pageFooter = inboxTrs.FindChild ("Info/Page/Window/Text").GetComponent<Text> ();
			}

			if (presentParames.nextPageButton == null) {
				presentParames.nextPageButton = inboxTrs.FindChild ("Info/RightArrow/Button").GetComponent<Button> ();
			}

			if (presentParames.nextPageImage == null) {
				presentParames.nextPageImage = inboxTrs.FindChild ("Info/RightArrow/Button/Image").GetComponent<Image> ();
			}

			if (presentParames.getAllPresentBtnName == null) {
				presentParames.getAllPresentBtnName = inboxTrs.FindChild ("Info/AllGet/Button/Text").GetComponent<Text> ();
			}

			if (presentParames.notice == null) {
				presentParames.notice = RootBaseModel.giftInboxCanvas.FindChild ("Offset/Background/Notice").GetComponent<Text> ();
			}

			if (presentParames.getAllPresentBtnTrs == null) {
				presentParames.getAllPresentBtnTrs = inboxTrs.FindChild("Info/AllGet");
			}

			if (presentParames.getAllPresentButton == null) {
				// Relies on getAllPresentBtnTrs being set on the previous step. The Button and
				// Image below come from the same child object.
				presentParames.getAllPresentButton = presentParames.getAllPresentBtnTrs.FindChild("Button").GetComponent<Button>();
			}

			if (presentParames.getAllPresentImage == null) {
				presentParames.getAllPresentImage = presentParames.getAllPresentBtnTrs.FindChild("Button").GetComponent<Image>();
			}

			if (errPopUpParames.errMessage == null) {
				errPopUpParames.errMessage = RootBaseModel.errorCanvas.FindChild ("Offset/Background/Center/Window/Text").GetComponent<Text> ();
			}
			if (errPopUpParames.closeBtnName == null) {
				errPopUpParames.closeBtnName = RootBaseModel.errorCanvas.FindChild ("Offset/Background/Bottom/Close/Button/Text").GetComponent<Text>();
			}	

			// Runs on every init, so the labels and the disabled back arrow are reapplied each
			// time the screen is opened.
			InitInboxUIDefault ();
		}

		/// <summary>
		/// UIの初期化
		/// </summary>
		private void InitInboxUIDefault(){
			presentParames.notice.text = LabelUtils.GetLabel ("Inbox_00000001");
			presentParames.getAllPresentBtnName.text = LabelUtils.GetLabel ("Inbox_00000003");

			// Only the back arrow is greyed here; the next arrow keeps whatever state it had until
			// SetPresentPageStyle is called.
			ChangePagingButtonStyle (presentParames.frontPageImage, presentParames.frontPageButton, false);

			errPopUpParames.closeBtnName.text = LabelUtils.GetLabel("CommonButton_00000001");
		}

		/// <summary>
		/// ページャーボタン見た目を更新
		/// </summary>
		/// <param name="tgImage">Target image.</param>
		/// <param name="tgButton">Target button.</param>
		/// <param name="style">If set to <c>true</c> style.</param>
		protected void ChangePagingButtonStyle(Image tgImage, Button tgButton, bool style){
			// Disabling the Button component stops clicks, while the grey tint shows that state;
			// both are always set together.
			if (style) {
				tgImage.color = Color.white;
				tgButton.enabled = true;
			} else {
				tgImage.color = Color.gray;
				tgButton.enabled = false;
			}
		}

		/// <summary>
		/// Inboxの表示を閉じる
		/// </summary>
		public void InboxCloseHandle(){
			// Clears the list while the canvas is still active. The raycaster is re-enabled
			// because the cap check disables it when it shows the error popup; without this, the
			// inbox would reopen unclickable.
			DeleteInboxListUI ("GiftData");
			RootBaseModel.giftInboxCanvas.GetComponent<GraphicRaycaster> ().enabled = true;
			ComponentUtils.SetActiveTransform (RootBaseModel.giftInboxCanvas, false);
		}

		/// <summary>
		/// FriendsかPresentListを削除
		/// </summary>
		/// <param name="type">Type.</param>
		public void DeleteInboxListUI(string type){
			// Only the "GiftData" type has an effect; any other string is silently ignored.
			if (type == "GiftData") {
				if(presentList.Count > 0){
					presentList.Clear ();
				}
				// Unity's Destroy is deferred to the end of the frame, so iterating the children
				// while destroying them does not skip any. The objects stay in the hierarchy until
				// then.
				foreach (Transform child in presentParames.presentParent){
					if (child != null) {
						GameObject.Destroy (child.gameObject);
					}
				}
			}
		}

		/// <summary>
		///プレゼント一覧のページスタイル
		/// </summary>
		/// <param name="frontPage">Front page.</param>
		/// <param name="nextPage">Next page.</param>
		public void SetPresentPageStyle(int frontPage = 1, int nextPage = 1){
			// frontPage == 1 disables the back arrow, and frontPage == nextPage disables the next
			// arrow. For example, (1,1) disables both, (1,3) enables only next, (2,3) enables
			// both, and (3,3) enables only back. Inputs such as frontPage > nextPage or frontPage
			// < 1 match no branch and leave both arrows unchanged.
			if (frontPage == 1 && frontPage == nextPage) {
				ChangePagingButtonStyle (presentParames.frontPageImage, presentParames.frontPageButton, false);
				ChangePagingButtonStyle (presentParames.nextPageImage, presentParames.nextPageButton, false);
			} else if (frontPage == 1 && frontPage < nextPage) {
				ChangePagingButtonStyle (presentParames.frontPageImage, presentParames.frontPageButton, false);
				ChangePagingButtonStyle (presentParames.nextPageImage, presentParames.nextPageButton, true);
			} else if (frontPage > 1 && frontPage < nextPage) {
				ChangePagingButtonStyle (presentParames.frontPageImage, presentParames.frontPageButton, true);
				ChangePagingButtonStyle (presentParames.nextPageImage, presentParames.nextPageButton, true);
			} else if (frontPage > 1 && frontPage == nextPage) {
				ChangePagingButtonStyle (presentParames.frontPageImage, presentParames.frontPageButton, true);
				ChangePagingButtonStyle (presentParames.nextPageImage, presentParames.nextPageButton, false);
			}
		}

		/// <summary>
		/// 受け取るプレゼントがパーツ、マシン数のマックスを超えない確認
		/// </summary>
		/// <returns><c>true</c>, if parts and machie max was checked, <c>false</c> otherwise.</returns>
		/// <param name="uuid">UUID.</param>
		public bool CheckInboxPartsAndMachieMax(string uuid){
			// Caps come from master data and current counts from the home car info, both read
			// through the singleton each call.
			HomeCarModelInfo homeCarModelInfo = HomeManageSingleton.Instance ().homeManageModel.homeCarModelInfo;
			MasterModel masterModel = HomeManageSingleton.Instance ().homeManageModel.masterModel;
			bool result = true;
			// Stops at the first entry whose uuid matches. If no entry matches, result stays true,
			// so an unknown uuid passes the check.
			foreach (PresentModel psc in presentList) {
				if (psc.uuid == uuid) {
					// The check fails once the owned count reaches the cap: with a cap of 200, 200
					// owned fails and 199 passes. On failure it writes the message, blocks input
					// to the inbox canvas and shows the error canvas.
					if (psc.category == 6 && masterModel.masterConstData.partsMaxNumber <= homeCarModelInfo.allPartsList.Count) {
						errPopUpParames.errMessage.text = LabelUtils.GetLabel("Inbox_00000006");
						RootBaseModel.giftInboxCanvas.GetComponent<GraphicRaycaster> ().enabled = false;
						ComponentUtils.SetActiveTransform (RootBaseModel.errorCanvas, true);
						result = false;
					}
					// Independent of the category 6 test, but a single present has one category,
					// so at most one of the two messages is shown per call.
					if (psc.category == 5 && masterModel.masterConstData.machineMaxNumber <= homeCarModelInfo.allMachineList.Count) {
						errPopUpParames.errMessage.text = LabelUtils.GetLabel("Inbox_00000007");
						RootBaseModel.giftInboxCanvas.GetComponent<GraphicRaycaster> ().enabled = false;
						ComponentUtils.SetActiveTransform (RootBaseModel.errorCanvas, true);
						result = false;
					}
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Inbox共通不変
		/// </summary>
		protected class InboxParames{
			/// <summary>
			/// メール数のHomeTrs
			/// </summary>
			public Transform mailCountTrs;
			/// <summary>
			/// メール数
			/// </summary>
			public Text mailCount;
		}

		/// <summary>
		/// プレゼントタブのリスト関連
		/// </summary>
		protected class PresentParames{
			/// <summary>
			/// プレゼントのリストの親
			/// </summary>
			public Transform presentParent;

			/// <summary>
			/// プレゼントスクロールバー
			/// </summary>
			public Transform scrollbar;
			/// <summary>
			/// 前のPrezentListへ
			/// </summary>
			public Button frontPageButton;
			/// <summary>
			/// 前ボタン画像
			/// </summary>
			public Image frontPageImage;
			/// <summary>
			/// 真ん中のページ表示テキスト
			/// </summary>
			public Text pageFooter;
			/// <summary>
			/// 次のPrezentListへ
			/// </summary>
			public Button nextPageButton;
			/// <summary>
			/// 次ボタンの画像
			/// </summary>
			public Image nextPageImage;
			/// <summary>
			/// 全部受け取るボタンのテキスト
			/// </summary>
			public Text getAllPresentBtnName;
			/// <summary>
			/// お知らせのテキストBox
			/// </summary>
			public Text notice;
			/// <summary>
			/// 全部受け取る全体Box
			/// </summary>
			public Transform getAllPresentBtnTrs;
			/// <summary>
			/// 全部受け取るボタン
			/// </summary>
			public Button getAllPresentButton;
			/// <summary>
			/// 全部受け取るボタンを画像
			/// </summary>
			public Image getAllPresentImage;
			/// <summary>
			/// Presentの所持数/Presentの最大数
			/// </summary>
			public Transform presentCountIcon;
			/// <summary>
			/// Presentの所持数/Presentの最大数のText
			/// </summary>
			public Text presentCountText;
			/// <summary>
			/// Friendsの人数/フリｔフくの最大人数
			/// </summary>
			public Transform friendCountIcon;
			/// <summary>
			/// Friendsの人数/フリｔフくの最大人数のText
			/// </summary>
			public Text friendCountText;
		}

		/// <summary>
		/// エラー表示でのテキスト
		/// </summary>
		protected class InboxErrPopUpParames{
			/// <summary>
			/// Both are filled by InboxInit from the error canvas; errMessage is rewritten by the
			/// cap check before the popup is shown.
			/// </summary>
			public Text errMessage;
			public Text closeBtnName;
		}
	}
}
