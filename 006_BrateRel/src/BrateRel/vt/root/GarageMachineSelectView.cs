/*
 * Drives the garage machine list screen, which has Change, Sell and LimitBreak tabs.
 * InitGarageMachineSelectViewData caches the selected deck machine and a rarity-sorted machine
 * list in mCacheSelectModel. CreateMachineList then builds one row per machine under each of
 * SelectChangeMachineData and SelectSaleMachineData. Tab switches, sorting and
 * ResetGarageSelectView all lead into ResetMachineSelectList, which rebinds the existing rows to
 * the cached list by position and destroys rows whose machine has left it. On the Sell tab, picks
 * are kept in saleSelectParams.selectedUniqueId with a running tempPric total, and OnSaleMachine
 * passes both on through the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using System.Text;

namespace BrateRel.vt.root
{
	public class GarageMachineSelectView : GarageMachineSelectBaseView
    {
		/// <summary>
		/// GetCarSelectedInfo returns this same instance, and the view only replaces its
		/// selectedMachine and garageMachineList, never the object itself.
		/// </summary>
		private GarageMachineSelectModel mCacheSelectModel = new GarageMachineSelectModel();
		/// <summary>
		/// Caps how many machines OnMachineSaleSelect lets the player pick for one sale; once ten
		/// are held, further picks only play the sound.
		/// </summary>
		private int UserMaxSelectCount = 10;

        public GarageMachineSelectModel GetCarSelectedInfo()
        {
            return mCacheSelectModel;
        }

        internal void init()
        {
			initSelectView();
		}

        public void OnBackGarageView()
        {
			dispatcher.Dispatch("PlaySE", "SE047");
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSelectCanvas, false);
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSaleListCanvas, false);
			RootBaseModel.GarageCanvas.GetComponent<GraphicRaycaster>().enabled = true;
			// Unity's Destroy takes effect at the end of the frame, so childCount stays fixed and
			// the index loop reaches every row. The lists are rebuilt by CreateMachineList on the
			// next InitGarageMachineSelectViewData.
			for (int i = 0; i < SelectChangeMachineData.childCount; i++)
            {
				Transform childTransform = SelectChangeMachineData.GetChild(i);
				GameObject.Destroy(childTransform.gameObject);
			}
			for (int i = 0; i < SelectSaleMachineData.childCount; i++)
            {
				Transform childTransform = SelectSaleMachineData.GetChild(i);
				GameObject.Destroy(childTransform.gameObject);
			}
			ComponentUtils.SetActiveTransform(selectNoMachine, false);
		}

		public void OnSaleMachine()
        {
			dispatcher.Dispatch("PlaySE", "SE047");
			// With nothing picked the button only plays its sound; otherwise the sale list stops
			// taking input while the dispatched sale view is open, and ResetGarageSelectView and
			// OnBackFromLimit are the shown paths that turn it back on.
			if (saleSelectParams.selectedUniqueId.Count != 0)
            {
				RootBaseModel.GarageCarSaleListCanvas.GetComponent<GraphicRaycaster>().enabled = false;
				GarageSaleParams garageSaleParams = new GarageSaleParams(GarageDetailType.MachineSaleView, this.saleSelectParams, this.tempPric);
				dispatcher.Dispatch(GarageViewMediaEvent.GarageSaleView, garageSaleParams);
			}
		}

		public void OnGarageDetailSelect(string uniqueId)
        {
			// Blocks input only on the list the player came from: on Change the select canvas
			// stops taking input and the sale canvas stays on, and on Sell the reverse. On
			// LimitBreak both stay enabled and FromMachieType keeps its default.
			RootBaseModel.GarageCarSelectCanvas.GetComponent<GraphicRaycaster>().enabled = !(this.mMachineType == SelectTabType.Change);
			RootBaseModel.GarageCarSaleListCanvas.GetComponent<GraphicRaycaster>().enabled = !(this.mMachineType == SelectTabType.Sell);
			dispatcher.Dispatch("PlaySE", "SE047");
			GarageMachineDetailModel garageMachineDetailModel = new GarageMachineDetailModel();
			if (this.mMachineType == SelectTabType.Change)
            {
				garageMachineDetailModel.FromMachieType = GarageDetailType.MachineChangeView;
			} else if (this.mMachineType == SelectTabType.Sell)
            {
				garageMachineDetailModel.FromMachieType = GarageDetailType.MachineSaleView;
			}
			garageMachineDetailModel.uniqueId = uniqueId;
			dispatcher.Dispatch(GarageViewMediaEvent.GarageMachineDetailView, garageMachineDetailModel);
		}

		public void OnGarageMainDetalSelect()
        {
			GarageMachineDetailModel garageMachineDetailModel = new GarageMachineDetailModel();
			RootBaseModel.GarageCarSelectCanvas.GetComponent<GraphicRaycaster>().enabled = false;
			dispatcher.Dispatch("PlaySE", "SE047");
			garageMachineDetailModel.FromMachieType = GarageDetailType.MachineChangeView;
			// Opens the detail of the current deck machine (DeckMachineFrom), so selectedMachine
			// must already be cached by InitGarageMachineSelectViewData or ResetGarageSelectView.
			garageMachineDetailModel.uniqueId = this.mCacheSelectModel.selectedMachine.DeckMachineFrom.uniqueId;
			dispatcher.Dispatch(GarageViewMediaEvent.GarageMachineDetailView, garageMachineDetailModel);
        }

		public void OnRecheckPart(string uniqueId,string machineId)
        {
			dispatcher.Dispatch("PlaySE","SE047");
			// Acts only when uniqueId matches a change row. Rows destroyed by OnBackGarageView go
			// at end of frame, so this loop still runs over them. The chosen machine becomes
			// DeckMachineTo before the cached model is handed back to the garage view.
			foreach (Transform machineTransform in SelectChangeMachineData)
			{
				string carUUId = machineTransform.FindChild("BackGround/Hiden/UniqueId").GetComponent<Text>().text.Trim();
				if (uniqueId == carUUId)
                {
					OnBackGarageView();
					DeckMachine deckMachine = new DeckMachine();
					deckMachine.uniqueId = uniqueId;
					deckMachine.machineId = machineId;
					this.mCacheSelectModel.selectedMachine.DeckMachineTo = deckMachine;
					OnMachineBackGarageView(mCacheSelectModel);
				}
			}
		}

		public void OnBackFromLimit()
        {
			// LimitBreak leaves mMachineType unchanged, so this reopens whichever of the Change or
			// Sell tabs was open before it.
			if (this.mMachineType == SelectTabType.Change)
			{
				ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSelectCanvas, true);
				ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSaleListCanvas, false);
				RootBaseModel.GarageCarSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
				SetTabButtonShow(SelectTabType.Change);
				TransformScrollInit(GarageListType.CarSelect);
			} else if (this.mMachineType == SelectTabType.Sell)
            {
				ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSelectCanvas, false);
				ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSaleListCanvas, true);
				RootBaseModel.GarageCarSaleListCanvas.GetComponent<GraphicRaycaster>().enabled = true;
				SetTabButtonShow(SelectTabType.Sell);
				TransformScrollInit(GarageListType.CarSaleSelect);
			}
		}


		public void ResetGarageSelectView(GarageMachineSelectModel SelectModel)
		{
			if (this.mMachineType == SelectTabType.Change)
			{
				ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSelectCanvas, true);
				RootBaseModel.GarageCarSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
			}
			else if (this.mMachineType == SelectTabType.Sell)
			{
				ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSaleListCanvas, true);
				RootBaseModel.GarageCarSaleListCanvas.GetComponent<GraphicRaycaster>().enabled = true;
			}

			// The references are copied as given and not re-sorted; ResetMachineSelectList then
			// rebinds the existing rows to this list in its current order.
			this.mCacheSelectModel.selectedMachine = SelectModel.selectedMachine;
			this.mCacheSelectModel.garageMachineList = SelectModel.garageMachineList;

			this.ResetMachineSelectList();
		}

		public void OnChangeTabButtonClick()
        {
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSelectCanvas, true);
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSaleListCanvas, false);
			dispatcher.Dispatch("PlaySE", "SE047");
			// Puts every change row back on its select-mode background. mMachineType must be set
			// before ResetMachineSelectList, which branches on it.
			foreach (Transform machineTransform in SelectChangeMachineData)
			{
				Transform MachineSelectBack = machineTransform.FindChild("BackGround/MachineSelect");
				Transform MachineSaleBack = machineTransform.FindChild("BackGround/MachineSale");
				ComponentUtils.SetActiveTransform(MachineSelectBack, true);
				ComponentUtils.SetActiveTransform(MachineSaleBack, false);
			}
			this.mMachineType = SelectTabType.Change;
			this.SetTabButtonShow(this.mMachineType);
			this.ResetMachineSelectList();
			TransformScrollInit(GarageListType.CarSelect);
		}

		public void OnSellTabButtonClick()
        {
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSelectCanvas, false);
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSaleListCanvas, true);
			dispatcher.Dispatch("PlaySE", "SE047");
			// Entering Sell runs the Sell branch of ResetMachineSelectList, which drops any
			// earlier sale picks and zeroes the price.
			this.mMachineType = SelectTabType.Sell;
			this.SetTabButtonShow(this.mMachineType);
			this.ResetMachineSelectList();
			TransformScrollInit(GarageListType.CarSaleSelect);
		}

		public void OnLimitBreakTabButtonClick()
        {
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSelectCanvas, false);
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSaleListCanvas, false);
			dispatcher.Dispatch("PlayVoice", "018");
			// mMachineType is not changed here, and OnBackFromLimit relies on that to restore the
			// previous tab.
			RootBaseModel.GarageCarSelectCanvas.GetComponent<GraphicRaycaster>().enabled = false;
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarLimitCanvas, true);
			SetTabButtonShow(SelectTabType.LimitBreak);
		}

        public void InitGarageMachineSelectViewData(GarageMachineSelectModel SelectModel)
        {
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSelectCanvas, true);
			ComponentUtils.SetActiveTransform(RootBaseModel.GarageCarSaleListCanvas, false);
			RootBaseModel.GarageCarSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
			// Starts in rarity order to match the Garage_00000034 label set below, which
			// OnSortButtonClick also pairs with rarity. LINQ orderby is stable, so machines of
			// equal rarity keep their input order.
			sortType = SortType.Rarity;
			List<AllMachine> machineRarityList = (from x in SelectModel.garageMachineList
												  orderby x.rarity descending
												  select x).ToList<AllMachine>();
			this.mCacheSelectModel.selectedMachine = SelectModel.selectedMachine;
			this.mCacheSelectModel.garageMachineList = machineRarityList;
			// CreateMachineList adds fresh rows without removing any; OnBackGarageView is the
			// shown path that clears old rows. It also reads the cached selectedMachine, which is
			// why that is stored first.
			CreateMachineList();
			this.mMachineType = SelectTabType.Change;
			selectMachine.sortButtonText.text = LabelUtils.GetLabel("Garage_00000034");
			this.SetTabButtonShow(this.mMachineType);
			// The empty-list notice appears only when the cached list holds no machines.
			ComponentUtils.SetActiveTransform(selectNoMachine, (mCacheSelectModel.garageMachineList.Count <= 0));

			ComponentUtils.SetActiveTransform(RootBaseModel.GarageLoadingCanvas, false);
		}

		/// <summary>
		/// The label is set from the old sortType before it is toggled, so the button names the
		/// order that is applied.
		/// </summary>
		public void OnSortButtonClick()
        {
			dispatcher.Dispatch("PlaySE", "SE047");
			if (this.mMachineType == SelectTabType.Change)
			{
				selectMachine.sortButtonText.text = ((this.sortType == SortType.Level) ? LabelUtils.GetLabel("Garage_00000034") : LabelUtils.GetLabel("Garage_00000035"));
			}
			else
			{
				saleMachine.sortButtonText.text = ((this.sortType == SortType.Level) ? LabelUtils.GetLabel("Garage_00000034") : LabelUtils.GetLabel("Garage_00000035"));
			}
			// Example: from Rarity, the label becomes Garage_00000035 and sortType flips to Level.
			// From Level, the label becomes Garage_00000034 and sortType becomes Rarity. Only the
			// open tab's button text changes.
			this.sortType = ((this.sortType != SortType.Level) ? SortType.Level : SortType.Rarity);
			// With zero or one machine the label and sortType still toggle, but the list is left
			// untouched.
			if (this.mCacheSelectModel.garageMachineList.Count > 1)
			{
				// After toggling, sortType names the order to apply: Rarity sorts by rarity,
				// Level sorts by level.
				List<AllMachine> garageMachineList = (this.sortType == SortType.Rarity) ? (from x in this.mCacheSelectModel.garageMachineList
																						  orderby x.rarity descending
																						  select x).ToList<AllMachine>()
						: (from x in this.mCacheSelectModel.garageMachineList
						   orderby x.level descending
						   select x).ToList<AllMachine>();
				this.mCacheSelectModel.garageMachineList = garageMachineList;
				this.ResetMachineSelectList();
			}
		}

		public void OnMachineSaleSelect(string uniqueId)
        {
			dispatcher.Dispatch("PlaySE", "SE047");
			Transform baseTransform = null;
			string UUID = string.Empty;
			// The price added or removed comes from the home model's full machine list, not from
			// the cached garage list.
			AllMachine machine = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allMachineList.FirstOrDefault(x => x.uniqueId == uniqueId);
			// Stops at the sale row whose hidden UniqueId text equals the given id, leaving
			// baseTransform on that row.
			for (int i = 0; i < this.SelectSaleMachineData.childCount; i++)
			{
				baseTransform = this.SelectSaleMachineData.GetChild(i);
				UUID = baseTransform.FindChild("BackGround/Hiden/UniqueId").GetComponent<Text>().text.Trim();
				if (UUID.Equals(uniqueId) )
				{
					break;
				}
			}
			// Example: with picks [A, B, C], tapping B again hides B's badge and leaves [A, C].
			// ResetMachineSelectListNum then relabels A as 1 and C as 2, and B's price leaves
			// tempPric.
			string RestUUId = saleSelectParams.selectedUniqueId.FirstOrDefault(x=>x==uniqueId);
			Transform Symble = baseTransform.FindChild("BackGround/SelectNumber");
			if (RestUUId != null)
            {
				ComponentUtils.SetActiveTransform(Symble, false);
				saleSelectParams.selectedUniqueId.Remove(RestUUId);
				ResetMachineSelectListNum();
				tempPric -= machine.price;
				saleMachine.getGold.text = tempPric.ToString();
            }
            else
            {
				// A new pick needs a free slot below UserMaxSelectCount.
				if (saleSelectParams.selectedUniqueId.Count < UserMaxSelectCount)
				{
					ComponentUtils.SetActiveTransform(Symble, true);
					saleSelectParams.selectedUniqueId.Add(uniqueId);
					SetMachineSelectListNum(uniqueId, Symble.GetComponent<Image>());
					tempPric += machine.price;
					saleMachine.getGold.text = tempPric.ToString();
				}
            }
        }

		public void OnMachineSaleSelectClear()
        {
			// Replaces the list rather than clearing it, then hides every badge; the rows
			// themselves stay.
			saleSelectParams.selectedUniqueId = new List<string>();
			tempPric = 0;
			saleMachine.getGold.text = "0";
			ResetMachineSelectListNumClear();
		}

		private void SetMachineSelectListNum(string uniqueId, Image tempObj)
        {
			// The badge shows the pick's 1-based position. This is called right after Add, so the
			// match is the last entry: index 0 loads garage_01 and index 9 loads garage_010.
			for (int i = 0; i < saleSelectParams.selectedUniqueId.Count; i++)
            {
				if (saleSelectParams.selectedUniqueId[i].Equals(uniqueId))
                {
					tempObj.sprite = Resources.Load<Sprite>(new StringBuilder().Append("Sprite/Garage/garage_0").Append(i+1).ToString());
				}
			}
        }

		private void ResetMachineSelectListNum()
        {
			Transform baseTransform = null;
			string UUID = string.Empty;
			// Relabels each remaining pick by its new position after a removal, scanning all sale
			// rows for each pick; badge visibility is not touched here.
			for (int i = 0; i < saleSelectParams.selectedUniqueId.Count; i++)
            {
				for (int j = 0; j < this.SelectSaleMachineData.childCount; j++)
				{
					baseTransform = this.SelectSaleMachineData.GetChild(j);
					UUID = baseTransform.FindChild("BackGround/Hiden/UniqueId").GetComponent<Text>().text.Trim();
					if (UUID.Equals(saleSelectParams.selectedUniqueId[i]))
					{
						Transform Symble = baseTransform.FindChild("BackGround/SelectNumber");
						Symble.GetComponent<Image>().sprite = Resources.Load<Sprite>(new StringBuilder().Append("Sprite/Garage/garage_0").Append(i + 1).ToString());
						break;
					}
				}
			}
        }

		private void ResetMachineSelectListNumClear()
        {
			Transform baseTransform = null;
			// Hides the badge on every sale row, including rows hidden for a deck machine.
			for (int j = 0; j < this.SelectSaleMachineData.childCount; j++)
			{
				baseTransform = this.SelectSaleMachineData.GetChild(j);
				ComponentUtils.SetActiveTransform(baseTransform.FindChild("BackGround/SelectNumber"),false);

			}
		}


		public void ResetMachineSelectList()
		{
			int listIndex = 0;
			List<AllMachine> GarageList = this.mCacheSelectModel.garageMachineList;
			if (this.mMachineType == SelectTabType.Change)
            {
				this.setMainMachineValue(mCacheSelectModel.selectedMachine.DeckMachineTo.uniqueId);
				// Rows are matched to the list by membership but bound by position: the k-th kept
				// row receives GarageList[k]. A re-sorted list therefore refills the existing rows
				// in the new order without moving them. Example: list [X, Y, Z] with rows showing
				// Z, X, Y ends with the rows showing X, Y, Z.
				foreach (Transform machineTransform in this.SelectChangeMachineData)
				{
					string textuuid = machineTransform.FindChild("BackGround/Hiden/UniqueId").GetComponent<Text>().text.Trim();
					AllMachine allmachine = GarageList.FirstOrDefault(x => x.uniqueId == textuuid);
					if (allmachine == null)
                    {
						// A row whose id is no longer in the list is removed, and the later rows
						// take the next positions.
						GameObject.Destroy(machineTransform.gameObject);
                    }
                    else
                    {
						ComponentUtils.SetActiveTransform(machineTransform, true);
						machineTransform.name = "MachineChangeButton" + listIndex;
						this.setSelectMachineList(machineTransform, GarageList[listIndex], listIndex, SelectTabType.Change);
						listIndex++;
					}

				}
				// Passes the kept-row count plus one, whereas the Sell branch passes its count of
				// visible rows.
				this.setHoldNumber(selectMachine.holdNumber, listIndex + 1);
                RootBaseModel.GarageCarSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
            }
            else if (this.mMachineType == SelectTabType.Sell)
            {
				int salelistIndex = 0;
				// Both the home model's deck machine and the garage-change deck machine are kept
				// out of the sale list. Their rows are bound but hidden and not counted in
				// salelistIndex, while listIndex still advances so later rows bind the right
				// machine.
				string deckMachineUuid = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.carInfo.deckMachine.uniqueId;
				string garageChangeDeckMachineUuid = HomeManageSingleton.Instance().homeCarGarageChangeInfo.deckMachine.uniqueId;
				foreach (Transform machineTransform in this.SelectSaleMachineData)
				{
					string textuuid = machineTransform.FindChild("BackGround/Hiden/UniqueId").GetComponent<Text>().text.Trim();
					AllMachine allmachine = GarageList.FirstOrDefault(x => x.uniqueId == textuuid);
					if (allmachine == null)
					{
						GameObject.Destroy(machineTransform.gameObject);
					}
					else
					{
						machineTransform.name = "MachineSaleButton" + listIndex;
						this.setSelectMachineList(machineTransform, GarageList[listIndex], salelistIndex, SelectTabType.Sell);
						if (GarageList[listIndex].uniqueId != deckMachineUuid && GarageList[listIndex].uniqueId != garageChangeDeckMachineUuid)
						{
							ComponentUtils.SetActiveTransform(machineTransform, true);
							salelistIndex++;
						}else
                        {
							ComponentUtils.SetActiveTransform(machineTransform, false);
						}
						listIndex++;
					}

				}

				// The notice depends on list size only, so it stays off even when every machine is
				// hidden as a deck machine.
				if (GarageList.Count <= 0)
                {
					ComponentUtils.SetActiveTransform(machineSaleTab.selectNoMachine, true);
				}
                else
                {
					ComponentUtils.SetActiveTransform(machineSaleTab.selectNoMachine, false);
				}

				this.setHoldNumber(saleMachine.holdNumber, salelistIndex);
				// Any pending sale picks and total are dropped on every Sell refresh.
				this.tempPric = 0;
				saleMachine.getGold.text = "0";
				saleSelectParams.selectedUniqueId = new List<string>();
				RootBaseModel.GarageCarSaleListCanvas.GetComponent<GraphicRaycaster>().enabled = true;
			}

		}

		private void CreateMachineList()
		{
			List<AllMachine> GarageList = this.mCacheSelectModel.garageMachineList;
			// Only the garage-change deck machine is hidden here; ResetMachineSelectList also
			// hides the home model's deck machine.
			string deckMachineUuid = HomeManageSingleton.Instance().homeCarGarageChangeInfo.deckMachine.uniqueId;
			int changeListIndex = 0;
			int saleListIndex = 0;
			this.setMainMachineValue(mCacheSelectModel.selectedMachine.DeckMachineTo.uniqueId);
			// The button labels are assigned before any row is bound.
			detailButtonText = LabelUtils.GetLabel("Garage_00000014");
			selectButtonText = LabelUtils.GetLabel("Garage_00000015");
			saleButtonText = LabelUtils.GetLabel("Garage_00000010");
			for (int machineIndex = 0; machineIndex < GarageList.Count; machineIndex++)
			{
				// Entries with an empty uniqueId get no rows at all.
				if (GarageList[machineIndex].uniqueId != string.Empty)
				{
					Transform machineTransform = (Transform)Instantiate(MachineBaseButton.transform, new Vector3(0f, 0f, 0f), Quaternion.identity);
					machineTransform.name = "MachineChangeButton" + changeListIndex;
					machineTransform.SetParent(SelectChangeMachineData, false);
					this.setSelectMachineList(machineTransform, GarageList[machineIndex], changeListIndex, SelectTabType.Change);
					changeListIndex++;

					// The sale counter is raised before use, so sale rows are numbered from 1
					// while change rows start at 0: the first machine yields MachineChangeButton0
					// and MachineSaleButton1.
					saleListIndex++;
					Transform machineTransform2 = (Transform)Instantiate(MachineBaseButton.transform, new Vector3(0f, 0f, 0f), Quaternion.identity);
					machineTransform2.name = "MachineSaleButton" + saleListIndex;
					machineTransform2.SetParent(SelectSaleMachineData, false);
					this.setSelectMachineList(machineTransform2, GarageList[machineIndex], saleListIndex, SelectTabType.Sell);
					// The hidden sale row still counts toward saleListIndex and the sale hold
					// number.
					if (GarageList[machineIndex].uniqueId == deckMachineUuid)
					{
						ComponentUtils.SetActiveTransform(machineTransform2, false);
					}
				}
			}
			this.setHoldNumber(selectMachine.holdNumber, changeListIndex);
			this.setHoldNumber(saleMachine.holdNumber, saleListIndex);
			// Stops the loading indicator once all rows exist.
			NavigationDialogUtils.StopActiveIndicator();
		}
    }
}
