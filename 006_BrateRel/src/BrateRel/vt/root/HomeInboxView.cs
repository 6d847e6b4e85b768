using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root {
	/// <summary>
	/// The present inbox of the home screen (on HomeContextRoot/HomeView): one page of gifts
	/// (InboxConst.OnePageCount a page) as GiftData rows, the page arrows and footer, receiving
	/// one gift or the whole page, and the mail count on the home's inbox button.
	/// </summary>
	public class HomeInboxView : HomeInboxViewBase {
		protected InboxPresentInfo presentInfo;

		public void init() {
			InboxInit();
		}

		public void unInit() {
			presentInfo = null;
		}

		/// <summary>
		/// Shows the present page the server sent.
		/// </summary>
		public void InitPresentInboxViewData(InboxPresentInfo info) {
			presentInfo = info;
			presentCurPageId = info == null || info.pageId < 1 ? 1 : info.pageId;
			DeleteInboxListUI("GiftData");

			RectTransform parent = presentParames.presentParent.GetComponent<RectTransform>();
			List<PresentModel> box = info == null || info.presentBox == null ? new List<PresentModel>() : info.presentBox;
			int i = 0;
			foreach (PresentModel item in box) {
				presentList.Add(item);
				GameObject row = Instantiate(Resources.Load(InboxConst.InboxPrefabPath + InboxConst.PresentPrefab)) as GameObject;
				row.transform.SetParent(parent, false);
				row.GetComponent<GiftInboxDataHandle>().InitPresentParams(item);
				row.name = InboxConst.PresentPrefab + (i++);
			}
			parent.anchoredPosition = Vector2.zero;
			parent.sizeDelta = new Vector2(parent.sizeDelta.x, box.Count * InboxConst.ButtonSizeHeight);

			int pages = PageCount(info == null ? 0 : info.totalCount);
			presentParames.pageFooter.text = new StringBuilder(presentCurPageId.ToString()).Append(InboxConst.PageSepartor).Append(pages).ToString();
			SetPresentPageStyle(presentCurPageId, pages);
			ChangePagingButtonStyle(presentParames.getAllPresentImage, presentParames.getAllPresentButton, box.Count > 0);
			SetMailCount(info == null ? 0 : info.totalCount);

			ComponentUtils.SetActiveTransform(RootBaseModel.giftInboxCanvas, true);
		}

		/// <summary>
		/// After a receive: the page the server sent back is shown again (the one before it when
		/// the page emptied) and the mail count follows the new total.
		/// </summary>
		public void PresentUpdateViewData(PresentUpdateModel info) {
			if (info == null || info.presentInfo == null) {
				return;
			}
			InboxPresentInfo page = info.presentInfo;
			if ((page.presentBox == null || page.presentBox.Count == 0) && page.pageId > 1 && page.totalCount > 0) {
				OnPageButtonClick(page.pageId - 1);
				return;
			}
			InitPresentInboxViewData(page);
		}

		/// <summary>
		/// The number of pages for a total (one page at least).
		/// </summary>
		public static int PageCount(int totalCount) {
			return totalCount <= 0 ? 1 : (totalCount + InboxConst.OnePageCount - 1) / InboxConst.OnePageCount;
		}

		/// <summary>
		/// A gift row's receive button: the gift is asked for on the current page, unless the
		/// garage is full for it.
		/// </summary>
		public void OnGetOnePresentButtonClick(string uuid) {
			if (DbRequestIng || !CheckInboxPartsAndMachieMax(uuid)) {
				return;
			}
			SendReceive(new List<string> { uuid });
		}

		/// <summary>
		/// Receive all: every gift of the page (ten slots, the empty ones blank), unless the garage
		/// is full for one of them.
		/// </summary>
		public void OnGetAllPresentButtonClick() {
			if (DbRequestIng || presentList.Count == 0) {
				return;
			}
			List<string> uuids = new List<string>();
			foreach (PresentModel item in presentList) {
				if (!CheckInboxPartsAndMachieMax(item.uuid)) {
					return;
				}
				uuids.Add(item.uuid);
			}
			while (uuids.Count < InboxConst.OnePageCount) {
				uuids.Add(string.Empty);
			}
			SendReceive(uuids);
		}

		public void OnFrontPageButtonClick() {
			if (presentCurPageId > 1) {
				OnPageButtonClick(presentCurPageId - 1);
			}
		}

		public void OnNextPageButtonClick() {
			if (presentInfo != null && presentCurPageId < PageCount(presentInfo.totalCount)) {
				OnPageButtonClick(presentCurPageId + 1);
			}
		}

		/// <summary>
		/// Close button: the rows go and the home screen takes touches again.
		/// </summary>
		public void OnInboxClose() {
			dispatcher.Dispatch("PlaySE", "SE047");
			InboxCloseHandle();
			RootBaseModel.homeUiCanvas.GetComponent<GraphicRaycaster>().enabled = true;
		}

		/// <summary>
		/// The error popup's close button.
		/// </summary>
		public void OnErrorClose() {
			ComponentUtils.SetActiveTransform(RootBaseModel.errorCanvas, false);
			RootBaseModel.giftInboxCanvas.GetComponent<GraphicRaycaster>().enabled = true;
		}

		private void OnPageButtonClick(int page) {
			if (DbRequestIng) {
				return;
			}
			DbRequestIng = true;
			presentComParams.targetPageId = page;
			HomeManageSingleton.Instance().presentComParams = presentComParams;
			dispatcher.Dispatch("PlaySE", "SE047");
			dispatcher.Dispatch(HomeInboxEvent.PresentPagingViewSend, page);
		}

		private void SendReceive(List<string> uuids) {
			DbRequestIng = true;
			presentComParams.targetPageId = presentCurPageId;
			presentComParams.uuidArray = uuids;
			HomeManageSingleton.Instance().presentComParams = presentComParams;
			dispatcher.Dispatch("PlaySE", "SE047");
			dispatcher.Dispatch(HomeInboxEvent.PresentUpdateViewSend);
		}

		public void SetMailCount(int count) {
			HomeManageSingleton.Instance().homeManageModel.profileInfo.mailCount = count;
			inboxCommon.mailCount.text = count.ToString();
			ComponentUtils.SetActiveTransform(inboxCommon.mailCountTrs, count > 0);
		}
	}
}
