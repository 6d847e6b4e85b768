/*
 * Drives the garage machine list screen, where the player picks a machine to swap into the deck,
 * picks machines to sell, or picks a main machine for composing; the limit-break tab is shown on
 * its own canvas. InitGarageMachineSelectViewData caches a rarity-sorted copy of the machine list,
 * and CreateMachineList builds one button per machine in each of two containers. After that, tab
 * clicks, sorting and ResetGarageSelectView reuse those buttons: ResetMachineSelectList rebinds
 * them and shows or hides them. The current tab (mMachineType), sort order (sortType), sale
 * selection (saleSelectParams, tempPric) and the cached model are shared state read across the
 * handlers, so the tab is always set before the list is reset. Player actions leave this view by
 * dispatching events for the sale screen, detail view and compose selection, and OnBackGarageView
 * tears the lists down and hands control back to GarageView.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Collections.Generic;

namespace BrateRel.vt.root {
	/// <summary>
	/// GarageMachineMainSelectViewのクラス
	/// </summary>
	public class GarageMachineMainSelectView : GarageMachineSelectBaseView
	{
		/// <summary>
		/// Working copy of the selection: the selected machine with its From and To deck machines,
		/// and the machine list in the current sort order. ResetMachineSelectList and the sale
		/// price lookup in OnMachineSaleSelect read from it rather than from the model passed in.
		/// </summary>
		private GarageMachineSelectModel mCacheSelectModel = new GarageMachineSelectModel();
		/// <summary>
		/// Cap on how many machines can be picked at once on the sell tab. OnMachineSaleSelect
		/// ignores new picks once the selection holds this many.
		/// </summary>
		private int UserMaxSelectCount = 10;

	/// <summary>
		/// キャッシュのマシンリストを取得します。
		/// </summary>
		public GarageMachineSelectModel GetCarSelectedInfo ()
		{              
			// Returns the field itself, not a copy, so callers see later re-sorts and changes to
			// DeckMachineTo.
			return mCacheSelectModel;
		}
	
		/// <summary>
		/// リフレッシュします。
		/// </summary>
		internal void init()
		{
			initSelectView();
		}
	
		/// <summary>
		/// ガレージ画面に遷移する
		/// </summary>
		public void OnBackGarageView()
		{
			// Hides both list canvases and gives input back to the garage canvas before GarageView
			// is rebuilt.
			dispatcher.Dispatch("PlaySE", "SE047");
			//Canvasを削除
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarMainSelectCanvas, false);     
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSaleComposeListCanvas, false);
			RootBaseModel.GarageCanvas.GetComponent<GraphicRaycaster>().enabled = true;
	                //Transformの子要素を削除
			for (int i = 0; i < SelectChangeMachineData.childCount; i++)
			{
				// Unity defers Destroy until after the current Update loop, so childCount stays
				// the same while this loop runs and every child is visited. In this view only
				// CreateMachineList creates the buttons again.
				GameObject.Destroy(SelectChangeMachineData.GetChild (i).gameObject);
			}
			for (int i = 0; i < SelectSaleComposeMachineData.childCount; i++)
			{
				GameObject.Destroy(SelectSaleComposeMachineData.GetChild (i).gameObject);
			}
			ComponentUtils.SetActiveTransform(machineChangeTab.selectNoMachine, false);
                //GarageView画面出力
			RootBaseModel.GarageViewRoot.FindChild ("GarageView").GetComponent<GarageView> ().InitGarageViewData (HomeManageSingleton.Instance ().homeCarGarageChangeInfo);
		}
	
		/// <summary>
		/// マシン売却ボタンを押した場合の処理
		/// </summary>
		public void OnSaleMachine ()
		{
			dispatcher.Dispatch ("PlaySE", "SE047");
			//売却可能なマシンを選択していない場合は何もしない
			if (saleSelectParams.selectedUniqueId.Count == 0) {
				// With an empty selection only the sound plays and no sale screen opens.
				return;
			}
			//UI更新負荷低減のためにボタンのクリックの当たり判定をなくす
			RootBaseModel.GarageCarSaleComposeListCanvas.GetComponent<GraphicRaycaster> ().enabled = false;
			//売却画面を表示する
			GarageSaleParams garageSaleParams = new GarageSaleParams(GarageDetailType.MachineSaleView, saleSelectParams, tempPric);
			// The sale screen receives the selected ids and the running total tempPric built up by
			// OnMachineSaleSelect. For example, picks of price 100 at level 3 and price 50 at
			// level 2 give 400. The sale list canvas is left unclickable here; OnBackFromLimit and
			// ResetGarageSelectView are the methods in this view that enable it again.
			dispatcher.Dispatch (GarageViewMediaEvent.GarageSaleView, garageSaleParams);
		}
		
		/// <summary>
		/// マシン合成のプルダウンボタンをクリック時の処理
		/// </summary>
		/// <param name="uniqueId">Unique identifier.</param>
		public void OnGarageMachineCompose (string uniqueId)
		{
			// Hides the sale/compose list before dispatching the picked machine's id to the
			// compose selection flow.
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSaleComposeListCanvas, false);
			dispatcher.Dispatch (GarageViewMediaEvent.GarageMachineComposeSelect, uniqueId);
		}
		
		/// <summary>
		/// マシン詳細ボタンをクリックした時の処理
		/// </summary>
		/// <param name="uniqueId">Unique identifier.</param>
		public void OnGarageDetailSelect(string uniqueId)
		{
			//他の部品選択画面のCanvasの当たり判定消す
			RootBaseModel.GarageCarMainSelectCanvas.GetComponent<GraphicRaycaster>().enabled = mMachineType == SelectTabType.Change ? false : true;
			// Only the canvas of the current tab stops taking clicks: the main select canvas on
			// the change tab, the sale/compose canvas on the sell tab. On the compose tab both
			// canvases stay enabled.
			RootBaseModel.GarageCarSaleComposeListCanvas.GetComponent<GraphicRaycaster>().enabled = mMachineType == SelectTabType.Sell ? false : true;
			dispatcher.Dispatch("PlaySE", "SE047");
			GarageMachineDetailModel detailModel = new GarageMachineDetailModel();
			// The detail view is told which tab it came from. For a tab outside these three, such
			// as LimitBreak, FromMachieType keeps its initial value.
			if (mMachineType == SelectTabType.Change) {
				//1:機体を換装する　2:部品を売却する 3:機体合成画面
				detailModel.FromMachieType = GarageDetailType.MachineChangeView;
			} else if (mMachineType == SelectTabType.Sell) {
				detailModel.FromMachieType = GarageDetailType.MachineSaleView;
			} else if (mMachineType == SelectTabType.ComposeMainSelect) {
				detailModel.FromMachieType = GarageDetailType.MachineMainCompose;
			}
			detailModel.uniqueId = uniqueId;
	
			dispatcher.Dispatch (GarageViewMediaEvent.GarageMachineDetailView, detailModel);
		}
		
		/// <summary>
		/// マシン合成画面でのマシン選択時に現在マシンの詳細画面を開く
		/// </summary>
		public void OnGarageMainDetalSelect()
		{
			// Opens the detail of the machine being replaced (DeckMachineFrom), not of a list
			// entry, and always tags it as coming from the change view.
			GarageMachineDetailModel detailModel = new GarageMachineDetailModel();
			//UI更新負荷低減のためにガレージマシン換装リストボタンのクリックの当たり判定をなくす
			RootBaseModel.GarageCarSaleComposeListCanvas.GetComponent<GraphicRaycaster>().enabled = false;
			dispatcher.Dispatch("PlaySE", "SE047");
			detailModel.FromMachieType = GarageDetailType.MachineChangeView;
			detailModel.uniqueId = mCacheSelectModel.selectedMachine.DeckMachineFrom.uniqueId;
			dispatcher.Dispatch (GarageViewMediaEvent.GarageMachineDetailView, detailModel);
		}
		
		/// <summary>
		/// マシン装着
		/// </summary>
		/// <param name="uniqueId">Unique identifier.</param>
		/// <param name="machineId">Machine identifier.</param>
		public void OnRecheckPart(string uniqueId, string machineId)
		{
			//検査OK
			dispatcher.Dispatch("PlaySE", "SE047");
			// Confirms the chosen id against the hidden UniqueId text of the change-list buttons.
			// When none matches, only the sound plays.
			foreach(Transform ch in SelectChangeMachineData) {
				string textUuid = ch.FindChild("BackGround/Hiden/UniqueId").GetComponent<Text>().text.Trim();
				if (uniqueId == textUuid) {
					// OnBackGarageView destroys these children, but Destroy is deferred, so the
					// foreach still runs over the same children. The picked machine is then stored
					// as DeckMachineTo, and the whole cached model is handed to
					// OnMachineBackGarageView.
					OnBackGarageView();
					DeckMachine value = new DeckMachine ();
					value.uniqueId = uniqueId;
					value.machineId = machineId;
					mCacheSelectModel.selectedMachine.DeckMachineTo = value;
					OnMachineBackGarageView(mCacheSelectModel);
				}
			}
		}
		
		/// <summary>
		/// マシン一覧に戻る
		/// </summary>
		public void OnBackFromLimit ()
		{
			// The limit-break tab does not change mMachineType, so it still names the tab the
			// player left. That tab decides which list comes back, made clickable again and
			// scrolled to the start.
			if (mMachineType == SelectTabType.Change) {
				ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarMainSelectCanvas, true);
				ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSaleComposeListCanvas, false);
				RootBaseModel.GarageCarMainSelectCanvas.GetComponent<GraphicRaycaster> ().enabled = true;
				SetTabButtonShow (SelectTabType.Change);
				//スクロールを初期位置へ
				TransformScrollInit (GarageListType.CarSelect);
			} else if (mMachineType == SelectTabType.Sell) {
				ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarMainSelectCanvas, false);
				ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSaleComposeListCanvas, true);
				RootBaseModel.GarageCarSaleComposeListCanvas.GetComponent<GraphicRaycaster> ().enabled = true;
				SetTabButtonShow (SelectTabType.Sell);
				//スクロールを初期位置へ
				TransformScrollInit (GarageListType.CarSaleSelect);
			} else if (mMachineType == SelectTabType.ComposeMainSelect) {
				ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarMainSelectCanvas, false);
				ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSaleComposeListCanvas, true);
				RootBaseModel.GarageCarSaleComposeListCanvas.GetComponent<GraphicRaycaster> ().enabled = true;
				SetTabButtonShow (SelectTabType.ComposeMainSelect);
				//スクロールを初期位置へ
				TransformScrollInit (GarageListType.CarMainComposeSelect);
			}
		}
		
		/// <summary>
		/// ガレージ一覧を初期化
		/// </summary>
		/// <param name="SelectModel">Select model.</param>
		public void ResetGarageSelectView(GarageMachineSelectModel SelectModel)
		{
			// Shows the canvas of the current tab and re-enables its clicks; the other canvas is
			// left as it is.
			if (mMachineType == SelectTabType.Change) {
				ComponentUtils.SetActiveTransform (RootBaseModel.GarageCarMainSelectCanvas, true);
				RootBaseModel.GarageCarMainSelectCanvas.GetComponent<GraphicRaycaster> ().enabled = true;
			} else if (mMachineType == SelectTabType.Sell) {
				ComponentUtils.SetActiveTransform (RootBaseModel.GarageCarSaleComposeListCanvas, true);
				RootBaseModel.GarageCarSaleComposeListCanvas.GetComponent<GraphicRaycaster> ().enabled = true;
			} else if (mMachineType == SelectTabType.ComposeMainSelect) {
				ComponentUtils.SetActiveTransform (RootBaseModel.GarageCarSaleComposeListCanvas, true);
				RootBaseModel.GarageCarSaleComposeListCanvas.GetComponent<GraphicRaycaster> ().enabled = true;
			}
			mCacheSelectModel.selectedMachine = SelectModel.selectedMachine;
			// Re-sorts the incoming list by the active sortType, descending; any value other than
			// Level sorts by rarity. OrderByDescending is a stable sort, so machines with equal
			// keys keep their incoming order.
			mCacheSelectModel.garageMachineList = sortType == SortType.Level ? SelectModel.garageMachineList.OrderByDescending (x => x.level).ToList () : SelectModel.garageMachineList.OrderByDescending (x => x.rarity).ToList ();
			// Rebinds the existing buttons to the new order instead of creating new ones.
			ResetMachineSelectList();
		}
		
		/// <summary>
		/// 別のガレージ一覧へ
		/// </summary>
		public void OnChangeTabButtonClick()
		{
			ComponentUtils.SetActiveTransform (RootBaseModel.GarageCarMainSelectCanvas, true);
			ComponentUtils.SetActiveTransform (RootBaseModel.GarageCarSaleComposeListCanvas, false);
			dispatcher.Dispatch ("PlaySE", "SE047");
			// Each change-list button switches to its select sub-object and hides its sale
			// sub-object.
			foreach (Transform ch in SelectChangeMachineData) {
				Transform selectObj = ch.FindChild ("BackGround/MachineSelect");
				Transform saleObj = ch.FindChild ("BackGround/MachineSale");
				ComponentUtils.SetActiveTransform (selectObj, true);
				ComponentUtils.SetActiveTransform (saleObj, false);
			}
			// The tab is set before ResetMachineSelectList, which picks its branch from
			// mMachineType.
			mMachineType = SelectTabType.Change;
			SetTabButtonShow (mMachineType);
			ResetMachineSelectList ();
			TransformScrollInit(GarageListType.CarSelect);
		}
		public void OnSellTabButtonClick()
		{
			ComponentUtils.SetActiveTransform (RootBaseModel.GarageCarMainSelectCanvas, false);
			ComponentUtils.SetActiveTransform (RootBaseModel.GarageCarSaleComposeListCanvas, true);
			dispatcher.Dispatch ("PlaySE", "SE047");
			// Entering the sell tab runs the Sell branch of ResetMachineSelectList, which empties
			// any earlier sale selection and zeroes the gold total.
			mMachineType = SelectTabType.Sell;
			SetTabButtonShow (mMachineType);
			ResetMachineSelectList ();
			TransformScrollInit(GarageListType.CarSaleSelect);
		}
		public void OnLimitBreakTabButtonClick()
		{
			ComponentUtils.SetActiveTransform (RootBaseModel.GarageCarMainSelectCanvas, false);
			ComponentUtils.SetActiveTransform (RootBaseModel.GarageCarSaleComposeListCanvas, false);
			// mMachineType is left unchanged so OnBackFromLimit can return to the tab that was
			// open. Both list canvases are hidden and the limit canvas is shown.
			dispatcher.Dispatch ("PlayVoice", "018");
			RootBaseModel.GarageCarMainSelectCanvas.GetComponent<GraphicRaycaster> ().enabled = false;
			ComponentUtils.SetActiveTransform (RootBaseModel.GarageCarLimitCanvas, true);
			SetTabButtonShow (SelectTabType.LimitBreak);
		}
		public void OnCarComposeTabButtonClick()
		{
			ComponentUtils.SetActiveTransform (RootBaseModel.GarageCarMainSelectCanvas, false);
			ComponentUtils.SetActiveTransform (RootBaseModel.GarageCarSaleComposeListCanvas, true);
			dispatcher.Dispatch ("PlaySE", "SE047");
			// The compose tab shares the sale/compose container with the sell tab.
			// ResetMachineSelectList then shows only machines with masterType 0.
			mMachineType = SelectTabType.ComposeMainSelect;
			SetTabButtonShow (mMachineType);
			ResetMachineSelectList ();
			TransformScrollInit(GarageListType.CarSaleSelect);
		}
		
		/// <summary>
		/// ガレージにて機体一覧表示画面初期化
		/// </summary>
		/// <param name="SelectModel">Select model.</param>
		public void InitGarageMachineSelectViewData(GarageMachineSelectModel SelectModel)
		{
			ComponentUtils.SetActiveTransform (RootBaseModel.GarageCarMainSelectCanvas, true);
			ComponentUtils.SetActiveTransform (RootBaseModel.GarageCarSaleComposeListCanvas, false);
			RootBaseModel.GarageCarMainSelectCanvas.GetComponent<GraphicRaycaster> ().enabled = true;
			//初期化
			sortType = SortType.Rarity; 
			// sortType is reset to Rarity to match the rarity-descending copy made below.
			// Garage_00000034 is the sort label that OnSortButtonClick pairs with rarity order.
			mCacheSelectModel.selectedMachine = SelectModel.selectedMachine;
			mCacheSelectModel.garageMachineList = SelectModel.garageMachineList.OrderByDescending (x => x.rarity).ToList ();
			
			
			// The buttons are built once here from the sorted list; later tab and sort changes
			// reuse them. This call must come after the cache is filled, since it reads both
			// selectedMachine and garageMachineList.
			CreateMachineList();
			selectMachine.sortButtonText.text = LabelUtils.GetLabel("Garage_00000034");
			//初期表示は機体交換
			mMachineType = SelectTabType.Change;
			// The change tab is the first tab shown, and the loading canvas is hidden once the
			// lists exist.
			SetTabButtonShow(mMachineType);
			ComponentUtils.SetActiveTransform (RootBaseModel.GarageLoadingCanvas, false);
		}
	
		/// <summary>
		/// ソートボタンクリック時の処理
		/// </summary>
		public void OnSortButtonClick()
		{
			//ボタンのテキストを変更
			if (mMachineType == SelectTabType.Change) {
				// The label is chosen from the order before the flip below. Switching from Level
				// to Rarity shows Garage_00000034, and from Rarity to Level shows Garage_00000035,
				// the same pairing InitGarageMachineSelectViewData uses. Any tab other than change
				// writes to the saleComposeMachine button.
				selectMachine.sortButtonText.text = sortType == SortType.Level ? LabelUtils.GetLabel("Garage_00000034") : LabelUtils.GetLabel("Garage_00000035");
			} else {
				saleComposeMachine.sortButtonText.text = sortType == SortType.Level ? LabelUtils.GetLabel("Garage_00000034") : LabelUtils.GetLabel("Garage_00000035");
			}
			//ソートの形式を入れ替える
			sortType = sortType == SortType.Level ? SortType.Rarity: SortType.Level;
			//データが無いときは終了
			if (mCacheSelectModel.garageMachineList.Count <= 0) {
				// With an empty list the label and sortType still change, so the next sort
				// continues from the flipped order; only the sound and the re-sort are skipped.
				return;
			}
			dispatcher.Dispatch ("PlaySE", "SE047");
			//リストをソートする
			if (sortType == SortType.Level) {
				mCacheSelectModel.garageMachineList = mCacheSelectModel.garageMachineList.OrderByDescending (x => x.level).ToList ();
			} else {
				mCacheSelectModel.garageMachineList = mCacheSelectModel.garageMachineList.OrderByDescending (x => x.rarity).ToList ();
			}
			// The buttons are rebound to the new order, and then any sale picks, their badges and
			// the gold total are cleared.
			ResetMachineSelectList ();
			OnMachineSaleSelectClear ();
		}
		
		
		/// <param name="uniqueId">Unique identifier.</param>
		public void OnMachineSaleSelect(string uniqueId)
		{
			//売却タブ以外は何もしない
			if (mMachineType != SelectTabType.Sell) {
				// Picks only count on the sell tab. Clicks on other tabs do nothing, not even the
				// sound.
				return;
			}
			dispatcher.Dispatch ("PlaySE", "SE047");
			Transform currentMachine = null;
			string textUuid = string.Empty;
			// Price and level come from the cached entry with the same id.
			AllMachine machine = mCacheSelectModel.garageMachineList.FirstOrDefault(x => x.uniqueId == uniqueId);
			// Finds the button whose hidden UniqueId text equals the id and leaves currentMachine
			// on it.
			for (int i = 0; i < SelectSaleComposeMachineData.childCount; i++) {
				currentMachine = SelectSaleComposeMachineData.GetChild (i);
				textUuid = currentMachine.FindChild ("BackGround/Hiden/UniqueId").GetComponent<Text> ().text.Trim ();
				if (textUuid.Equals (uniqueId)) {
					break;
				}
			}
			//選択してあるかを確認する
			string compareUuid = saleSelectParams.selectedUniqueId.FirstOrDefault(x => x == uniqueId);
			Transform tObj = currentMachine.FindChild("BackGround/SelectNumber");
			// An id already in the selection means deselect: its badge is hidden, the id is
			// removed, and the rest are renumbered so the badges stay 1..n in pick order. The
			// machine's value, price × level (120 × 4 = 480, for example), is taken off the total.
			if (compareUuid != null) {
				// 選択解除
				ComponentUtils.SetActiveTransform(tObj, false);
				saleSelectParams.selectedUniqueId.Remove(compareUuid);
				ResetMachineSelectListNum();
				tempPric -= machine.price * machine.level;
				saleComposeMachine.getGold.text = tempPric.ToString ();
			} else if (saleSelectParams.selectedUniqueId.Count < UserMaxSelectCount) {
				// A new pick is accepted only while fewer than UserMaxSelectCount machines are
				// selected. It is appended, so its badge number equals the new count, and its
				// price × level is added to the total.
				ComponentUtils.SetActiveTransform(tObj, true);
				saleSelectParams.selectedUniqueId.Add(uniqueId);
				//選択したリストにNoを代入
				SetMachineSelectListNum(uniqueId, tObj.GetComponent<Image>());
				tempPric += machine.price * machine.level;
				saleComposeMachine.getGold.text = tempPric.ToString ();
			}
		}
		
		/// <summary>
		/// マシン売却一覧をクリアする
		/// </summary>
		public void OnMachineSaleSelectClear()
		{
			//売却選択一覧リストをクリア
			if (mMachineType == SelectTabType.Sell || mMachineType == SelectTabType.ComposeMainSelect) {
				// Clears the picks and the gold total on the sell and compose tabs. Badges are
				// hidden only on the sell tab, because ResetMachineSelectListNumClear checks for
				// that tab again.
				saleSelectParams.selectedUniqueId = new List<string>();
				tempPric = 0;
				saleComposeMachine.getGold.text = "0";
				ResetMachineSelectListNumClear ();
			}
		}
		
		/// <summary>
		/// マシン売却の選択リスト番号を取得
		/// </summary>
		/// <param name="uniqueId">Unique identifier.</param>
		/// <param name="tempObj">Temp object.</param>
		private void SetMachineSelectListNum(string uniqueId, Image tempObj)
		{
			// The badge sprite follows the id's 1-based position in the selection: the first pick
			// loads Sprite/Garage/garage_01 from a Resources folder, the second loads garage_02.
			if (mMachineType == SelectTabType.Sell) {
				for (int i = 0; i < saleSelectParams.selectedUniqueId.Count; i++) {
					if (saleSelectParams.selectedUniqueId [i].Equals (uniqueId)) {
						//選択画像を変更する
						tempObj.sprite = Resources.Load<Sprite>("Sprite/Garage/garage_0" + (i + 1));
					}
				}
			}
		}
		
		/// <summary>
		/// ガレージ交換一覧マシン売却タブに変るときに選択番号をリセットする
		/// </summary>
		private void ResetMachineSelectListNum()
		{
			//売却タブの処理のみ作動する
			if (mMachineType == SelectTabType.Sell) {
				//マシンデータを格納する一時的なTransform
				Transform currentMachine = null;
				// For each selected id in order, finds its button and sets the badge for position
				// i + 1. After the second of three picks is removed, the former third becomes
				// number 2. The work grows with the number of selections times the number of
				// buttons.
				string textUuid = string.Empty;
				for (int i = 0; i < saleSelectParams.selectedUniqueId.Count; i++) {
					//売却一覧マシンリストを参照する
					for (int j = 0; j < SelectSaleComposeMachineData.childCount; j++) {
						currentMachine = SelectSaleComposeMachineData.GetChild (j);
						textUuid = currentMachine.FindChild ("BackGround/Hiden/UniqueId").GetComponent<Text> ().text.Trim ();
						if (textUuid.Equals (saleSelectParams.selectedUniqueId [i])) {
							Transform tempObj = currentMachine.FindChild("BackGround/SelectNumber");
							tempObj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprite/Garage/garage_0" + (i + 1));
							break;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// ガレージ一覧マシン売却タブに変るときに選択番号をクリアする
		/// </summary>
		private void ResetMachineSelectListNumClear()
		{
			//売却タブの処理のみ作動する
			if (mMachineType == SelectTabType.Sell) {
				// Hides every badge in the sale/compose container without touching the selection
				// list.
				Transform currentMachine = null;
				//売却一覧マシンリストを参照する
				for (int j = 0; j < SelectSaleComposeMachineData.childCount; j++) {
					currentMachine = SelectSaleComposeMachineData.GetChild (j);
					ComponentUtils.SetActiveTransform (currentMachine.FindChild ("BackGround/SelectNumber"), false);
				}
			}
		}
		
		/// <summary>
		/// マシンの選択リストを初期化
		/// </summary>
		public void ResetMachineSelectList()
		{
			// 取得してきたマシンデータの件数
			int machineCnt = 0;
			// マシンのキャッシュ化
			List<AllMachine> cache_garageMachineList = mCacheSelectModel.garageMachineList;
			//　装着中の機体のUUIDを取得
			string mainMachineId = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.carInfo.deckMachine.uniqueId;
			// Both equipped machines are read from the home singleton: mainMachineId from the
			// current car's deck and sliderMachineId from the garage change info. The sell tab
			// hides both, and the compose tab marks both as installing.
			string sliderMachineId = HomeManageSingleton.Instance().homeCarGarageChangeInfo.deckMachine.uniqueId;
			switch (mMachineType) {
			// Each branch walks the buttons in sibling order. Every button whose hidden id is
			// still in the cache is bound to the cache entry at machineCnt, the next unused list
			// position, so after a re-sort the same buttons show the new order. Buttons whose id
			// is no longer cached are destroyed and do not advance machineCnt.
			case SelectTabType.Change:
				//装着中のマシン
				int changeMachineSelectCount = 0;
				//今装着中のマシン
				setMainMachineValue (mCacheSelectModel.selectedMachine.DeckMachineTo.uniqueId);
				//一度すべて非表示
				foreach (Transform ch in SelectChangeMachineData) {
					string textUuid = ch.FindChild ("BackGround/Hiden/UniqueId").GetComponent<Text> ().text.Trim ();
					AllMachine temp1 = cache_garageMachineList.FirstOrDefault(x => x.uniqueId == textUuid);
					//見つからなかったら消す
					if (temp1 == null) {
						GameObject.Destroy (ch.gameObject);
					} else {
						ch.name = "MachineChangeButton" + machineCnt;
						//マシンの情報をセットする
						setSelectMachineList (ch, cache_garageMachineList [machineCnt], changeMachineSelectCount, SelectTabType.Change);
						// The machine chosen as DeckMachineTo is hidden; the others get
						// consecutive display indices from changeMachineSelectCount.
						if (cache_garageMachineList [machineCnt].uniqueId != mCacheSelectModel.selectedMachine.DeckMachineTo.uniqueId) {
							ComponentUtils.SetActiveTransform (ch, true);
							changeMachineSelectCount++;
						} else {
							ComponentUtils.SetActiveTransform (ch, false);
						}
						machineCnt++;
					}
				}
				RectTransform rt2 = SelectChangeMachineData.GetComponent<RectTransform>();
				// The content width is 238 per visible button, so 6 visible buttons give 1428. The
				// empty-list notice shows when no button is visible, and the hold number adds one
				// for the hidden machine, so 6 visible buttons report 7.
				rt2.sizeDelta = new Vector2(238f * changeMachineSelectCount, 0);
				ComponentUtils.SetActiveTransform(machineChangeTab.selectNoMachine, changeMachineSelectCount <= 0);
				//機体保有数も表示
				setHoldNumber (selectMachine.holdNumber, changeMachineSelectCount + 1);
				RootBaseModel.GarageCarMainSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
				break;
			case SelectTabType.Sell:
				int saleMachineSelectCount = 0;
				foreach(Transform sc in SelectSaleComposeMachineData) {
					string textUuid = sc.FindChild ("BackGround/Hiden/UniqueId").GetComponent<Text> ().text.Trim ();
					AllMachine temp2 = cache_garageMachineList.FirstOrDefault(x => x.uniqueId == textUuid);
					//見つからなかったら消す
					if (temp2 == null) {
						GameObject.Destroy (sc.gameObject);
					} else {
						sc.name = "MachineSaleButton" + machineCnt;
						// マシンの情報をセットする
						setSelectMachineList(sc, cache_garageMachineList [machineCnt], saleMachineSelectCount, mMachineType);
						//装着中の機体(メイン、スライダー）じゃなかったらリストに一覧処する
						if (cache_garageMachineList [machineCnt].uniqueId != mainMachineId 
							&& cache_garageMachineList [machineCnt].uniqueId != sliderMachineId ) {
							// Every machine other than the two equipped ones is shown with its
							// badge and installing marker hidden, since the sell tab starts with
							// no picks.
							ComponentUtils.SetActiveTransform (sc, true);
							ComponentUtils.SetActiveTransform (sc.FindChild ("BackGround/SelectNumber"), false);
							ComponentUtils.SetActiveTransform (sc.FindChild ("BackGround/Installing"), false);
							saleMachineSelectCount++;
							
						} else {
							ComponentUtils.SetActiveTransform (sc, false);
						}
						machineCnt++;
					}
				}
				RectTransform rt1 = SelectSaleComposeMachineData.GetComponent<RectTransform>();
				rt1.sizeDelta = new Vector2(238f * saleMachineSelectCount, 0);
				//機体保有数も表示
				setHoldNumber (saleComposeMachine.holdNumber, saleMachineSelectCount);
				ComponentUtils.SetActiveTransform (machineSaleComposeTab.selectNoMachine, saleMachineSelectCount <= 0);
				ComponentUtils.SetActiveTransform(saleComposeMachine.getGoldButton, true);
				ComponentUtils.SetActiveTransform(saleComposeMachine.SelectSellButton, true);
				ComponentUtils.SetActiveTransform(saleComposeMachine.SelectClearButton, true);
				//売却/合成画面を初期化
				tempPric = 0;
				// Rebinding makes earlier picks stale, so the gold total and the selected id list
				// are reset each time the sell tab is redrawn.
				saleComposeMachine.getGold.text = "0";
				saleSelectParams.selectedUniqueId = new List<string> ();
				RootBaseModel.GarageCarSaleComposeListCanvas.GetComponent<GraphicRaycaster>().enabled = true;
				break;
			case SelectTabType.ComposeMainSelect:
				int mainComposeMachineSelectCount = 0;
				foreach (Transform ch in SelectSaleComposeMachineData) {
					string textUuid = ch.FindChild ("BackGround/Hiden/UniqueId").GetComponent<Text> ().text.Trim ();
					AllMachine temp3 = cache_garageMachineList.FirstOrDefault(x => x.uniqueId == textUuid);
					//見つからなかったら消す
					if (temp3 == null) {
						GameObject.Destroy (ch.gameObject);
					} else {
						//メインのマシンタイプじゃないならとばす
						if (cache_garageMachineList [machineCnt].masterType != 0) {
							// A machine whose masterType is not 0 still uses up its list position,
							// which keeps later buttons aligned with the list, but its button is
							// hidden.
							ComponentUtils.SetActiveTransform (ch, false);
							machineCnt++;
							continue;
						}
						ch.name = "MachineMainComposeButton" + machineCnt;
						// マシンの情報をセットする
						setSelectMachineList(ch, cache_garageMachineList [machineCnt], mainComposeMachineSelectCount, mMachineType);
						//出力
						ComponentUtils.SetActiveTransform (ch, true);
						//装着中の機体(メイン、スライダー）なら装着中表示
						ComponentUtils.SetActiveTransform (ch.FindChild ("BackGround/Installing"), 
							cache_garageMachineList [machineCnt].uniqueId == mainMachineId || 
							cache_garageMachineList [machineCnt].uniqueId == sliderMachineId);
						//ナンバーを非表示
						ComponentUtils.SetActiveTransform (ch.FindChild ("BackGround/SelectNumber"), false);
						// Equipped machines stay selectable here and are only marked as
						// installing.
						mainComposeMachineSelectCount++;
						machineCnt++;
					}
				}
				RectTransform rt4 = SelectSaleComposeMachineData.GetComponent<RectTransform>();
				rt4.sizeDelta = new Vector2(238f * mainComposeMachineSelectCount, 0);
				//機体保有数も表示
				setHoldNumber (saleComposeMachine.holdNumber, mainComposeMachineSelectCount);
				ComponentUtils.SetActiveTransform (machineSaleComposeTab.selectNoMachine, mainComposeMachineSelectCount <= 0);
				// The gold, sell and clear buttons are used only for selling and are hidden on the
				// compose tab.
				ComponentUtils.SetActiveTransform(saleComposeMachine.getGoldButton, false);
				ComponentUtils.SetActiveTransform(saleComposeMachine.SelectSellButton, false);
				ComponentUtils.SetActiveTransform(saleComposeMachine.SelectClearButton, false);
				RootBaseModel.GarageCarSaleComposeListCanvas.GetComponent<GraphicRaycaster>().enabled = true;
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// マシンの情報を作成する
		/// </summary>
		private void CreateMachineList()
		{
			//マシンレアリティによる最大レベル情報をキャッシュにいれる
			GarageBaseView.machineMaxLevelDic.Clear ();
			// The static max-level-by-rarity table is rebuilt from master data on every call;
			// Dictionary.Add throws if the master list repeats a rarity.
			List<RarityInfo> rarityInfoList = HomeManageSingleton.Instance ().homeManageModel.masterModel.machineComposeParam.machineRarityList;
			for(int index=0; index < rarityInfoList.Count; index++) {
				GarageBaseView.machineMaxLevelDic.Add(rarityInfoList[index].rarity ,rarityInfoList[index].maxLevel);
			}
			
			//装着中の機体のUUIDを取得
			string sliderMachineId = HomeManageSingleton.Instance().homeCarGarageChangeInfo.deckMachine.uniqueId;
			string mainMachineId = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.carInfo.deckMachine.uniqueId;
			// mySliderMachineId is the machine being replaced (DeckMachineFrom). It is hidden in
			// the change list, while the sell list hides the two equipped machines.
			string mySliderMachineId = mCacheSelectModel.selectedMachine.DeckMachineFrom.uniqueId;
			
			//　機体交換用のマシンの個数
			int machineCount = 0;
			int saleMachineCount = 0;
			//装着中の機体を一番最初に入れる
			setMainMachineValue(mySliderMachineId);

			// Each cached machine with a non-empty id gets two buttons built from
			// MachineBaseButton, one in the change container and one in the sale/compose
			// container, in cache order. ResetMachineSelectList later relies on that order when it
			// rebinds.
			for (int i = 0; i < mCacheSelectModel.garageMachineList.Count; i++) {
				AllMachine machine = mCacheSelectModel.garageMachineList [i];
				if (machine.uniqueId != string.Empty) {
					//ガレージ機体交換タブ
					Transform mObj = (Transform)Instantiate (MachineBaseButton.transform, new Vector3 (0, 0, 0), Quaternion.identity);   
					mObj.name = "MachineChangeButton" + machineCount;
					
					// SetParent with worldPositionStays false keeps the prefab's local placement
					// under the container.
					mObj.SetParent (SelectChangeMachineData, false);
					// マシンの情報をセットする
					setSelectMachineList (mObj,  machine, machineCount, SelectTabType.Change);
					// マシンButtonが選択中ならisSelectedとする
					if (machine.uniqueId == mySliderMachineId) {
						// A hidden button does not advance machineCount, so the next visible
						// button reuses that index, and the counts cover only visible buttons.
						ComponentUtils.SetActiveTransform (mObj, false);
					} else {
						ComponentUtils.SetActiveTransform (mObj, true);
						machineCount++;
					}
					
					//ガレージ機体売却タブ
					Transform saleObj = (Transform)Instantiate (MachineBaseButton.transform, new Vector3 (0, 0, 0), Quaternion.identity);
					saleObj.name = "MachineSaleButton" + saleMachineCount;
					saleObj.SetParent (SelectSaleComposeMachineData, false);
					setSelectMachineList (saleObj, machine, saleMachineCount, SelectTabType.Sell);
					if ((machine.uniqueId == sliderMachineId) || (machine.uniqueId == mainMachineId)) {
						ComponentUtils.SetActiveTransform (saleObj, false);
					} else {
						ComponentUtils.SetActiveTransform (saleObj, true);
						saleMachineCount++;
					}
					
				}
			}
			
			RectTransform rt = SelectChangeMachineData.GetComponent<RectTransform>();
			// Container widths follow the visible counts at 238 each, so 4 change buttons give
			// 952. The change hold number adds one for the hidden machine being replaced.
			rt.sizeDelta = new Vector2(238f * machineCount, 0);
			
			RectTransform rt1 = SelectSaleComposeMachineData.GetComponent<RectTransform>();
			rt1.sizeDelta = new Vector2(238f * saleMachineCount, 0);
			ComponentUtils.SetActiveTransform(machineChangeTab.selectNoMachine, machineCount <= 0);
			setHoldNumber (selectMachine.holdNumber, machineCount + 1);
			setHoldNumber (saleComposeMachine.holdNumber, saleMachineCount);
		}
	}
}
