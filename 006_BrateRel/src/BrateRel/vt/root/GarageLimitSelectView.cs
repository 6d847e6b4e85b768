/*
 * Lists the machines that can be picked for a limit break and routes the pick back to the limit
 * break view. InitGarageLimitViewData copies the incoming model into mCacheLimitSelectModel sorted
 * by rarity, builds one button per machine and brings the canvas forward. OnSortButtonClick
 * switches between level and rarity order and rebinds the existing buttons in place.
 * OnRecheckLimitMachine closes the screen and passes the chosen id to the base class, and
 * OnGarageLimitDetailSelect opens the detail canvas above this one. All of these share the cached
 * model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine.UI;
using UnityEngine;
using LitJson;

namespace BrateRel.vt.root{
	public class GarageLimitSelectView : GarageLimitSelectBaseView {
		
		/// <summary>
		/// Filled by InitGarageLimitViewData. Its limitParam is the same object as the incoming
		/// model's, so writing an id into it changes the caller's parameters too.
		/// </summary>
		private LimitBreakSelectModel mCacheLimitSelectModel = new LimitBreakSelectModel();
		internal void init(){
			initSelectView ();
		}
			
		/// <summary>
		/// Undoes InitGarageLimitViewData: it hides the canvas, restores raycasts on the limit
		/// canvas, detaches the two button handlers and drops sortingOrder from 3 back to 1.
		/// </summary>
		public void OnBackGarageView(){
			dispatcher.Dispatch ("PlaySE","SE047");
			ComponentUtils.SetActiveTransform (RootBaseModel.GarageCommonSelectCanvas,false);
			RootBaseModel.GarageCarLimitCanvas.GetComponent<GraphicRaycaster> ().enabled = true;
			limitMachine.sortButton.GetComponent<Button>().onClick.RemoveListener(OnSortButtonClick);		
			limitMachine.closeButton.GetComponent<Button> ().onClick.RemoveListener (OnBackGarageView);
			RootBaseModel.GarageCommonSelectCanvas.GetComponent<Canvas> ().sortingOrder = 1;
			TransformScrollInit (GarageListType.CarSelect);
			ComponentUtils.SetActiveTransform (selectNoMachine,false);
		}

		public void OnGarageLimitDetailSelect (string uniqueId){
			dispatcher.Dispatch ("PlaySE","SE047");
			// Raycasts on this canvas are turned off, so input reaches the detail canvas, which
			// sits at order 4 above this canvas's 3.
			RootBaseModel.GarageCommonSelectCanvas.GetComponent<GraphicRaycaster> ().enabled = false;
			RootBaseModel.GarageCarDetailCanvas.GetComponent<Canvas> ().sortingOrder = 4;
			GarageMachineDetailModel mCacheGarageMachineDetail = new GarageMachineDetailModel ();
			mCacheGarageMachineDetail.FromMachieType = GarageDetailType.MachineLimitView;
			mCacheGarageMachineDetail.uniqueId = uniqueId;
			dispatcher.Dispatch (GarageViewMediaEvent.GarageMachineDetailView, mCacheGarageMachineDetail);
		}

		public void OnRecheckLimitMachine(string uniqueId){
			dispatcher.Dispatch ("PlaySE","SE047");
			// The screen is closed before the limit break view is asked to show the result.
			OnBackGarageView ();
			OnLimitMachineSelectViewBack (mCacheLimitSelectModel, uniqueId);
		}

		public void InitGarageLimitViewData(LimitBreakSelectModel SelectModel){
			ComponentUtils.SetActiveTransform (RootBaseModel.GarageCommonSelectCanvas,true);
			RootBaseModel.GarageCommonSelectCanvas.GetComponent<GraphicRaycaster> ().enabled = true;
			RootBaseModel.GarageCommonSelectCanvas.GetComponent<Canvas> ().sortingOrder = 3;

			ComponentUtils.SetActiveTransform (tabButton,false);
			ComponentUtils.SetActiveTransform (selectClearButton,false);
			ComponentUtils.SetActiveTransform (selectSellButton,false);
			ComponentUtils.SetActiveTransform (getGold,false);
			sortType = SortType.Rarity;
			// Descending rarity matches sortType Rarity and the Garage_00000034 label set below.
			// ToList builds a new list, so the caller's machineList keeps its order.
			List<AllMachine> _machineList = SelectModel.machineList.OrderByDescending(x => x.rarity).ToList<AllMachine>();
			mCacheLimitSelectModel.limitParam = SelectModel.limitParam ;
			mCacheLimitSelectModel.machineList = _machineList;
			CreateLimitMachieList ();
			TransformScrollInit (GarageListType.CommonMainSelect);
			limitMachine.sortButtonText.text = LabelUtils.GetLabel ("Garage_00000034");
			// The no-machine notice appears only for an empty list.
			ComponentUtils.SetActiveTransform (selectNoMachine,mCacheLimitSelectModel.machineList.Count <= 0);
		}			

		public void OnSortButtonClick(){
			dispatcher.Dispatch ("PlaySE","SE047");
			// The label is picked from the old sortType before it flips. For example, going from
			// Level gives Rarity order and label 34, the same pairing InitGarageLimitViewData
			// sets.
			limitMachine.sortButtonText.text = (sortType == SortType.Level) ? LabelUtils.GetLabel ("Garage_00000034") : LabelUtils.GetLabel ("Garage_00000035");
			sortType = (sortType == SortType.Level) ? SortType.Rarity : SortType.Level;
			// With zero or one machine the reorder and rebind are skipped, but the label and mode
			// still toggle.
			if(mCacheLimitSelectModel.machineList.Count > 1){
				mCacheLimitSelectModel.machineList = (sortType == SortType.Level) ? mCacheLimitSelectModel.machineList.OrderByDescending(x => x.level).ToList<AllMachine>() : mCacheLimitSelectModel.machineList.OrderByDescending(x => x.rarity).ToList<AllMachine>();
				ResetMachineLimitList ();
			}
		}

		private void CreateLimitMachieList(){
			// Clearing the handlers before adding them stops a second opening from attaching them
			// twice.
			limitMachine.sortButton.GetComponent<Button>().onClick.RemoveAllListeners();
			limitMachine.closeButton.GetComponent<Button> ().onClick.RemoveAllListeners ();
			limitMachine.sortButton.GetComponent<Button>().onClick.AddListener(OnSortButtonClick);		
			limitMachine.closeButton.GetComponent<Button> ().onClick.AddListener (OnBackGarageView);
			// Object.Destroy takes effect only at the end of the frame, so childCount and the
			// indexes stay valid throughout this loop.
			for (int i = 0; i < SelectLimitMachineData.childCount; i++) {
				UnityEngine.Object.Destroy (SelectLimitMachineData.GetChild (i).gameObject);
			}
			List<AllMachine> _machineList = mCacheLimitSelectModel.machineList;
			// For an empty list the content width collapses to 0 and its height is kept.
			if (_machineList.Count == 0) {
				RectTransform mRect = SelectLimitMachineData.GetComponent<RectTransform>();
				mRect.sizeDelta = new Vector2(0,mRect.sizeDelta.y);
			}
			for (int i = 0; i < _machineList.Count; i++) {
				Transform mBase = (Transform)UnityEngine.Object.Instantiate(MachineLimitBaseButton.transform, new Vector3(0, 0, 0), Quaternion.identity);
				mBase.name = "MachineLimit" + i;
				// Passing false keeps the prefab's local layout inside the container. The name
				// encodes the list index, for example MachineLimit2.
				mBase.SetParent (SelectLimitMachineData,false);
				setMachineLimitList (mBase, _machineList [i], i);
			}
			setHoldNumber (limitMachine.holdNumber, _machineList.Count);
			NavigationDialogUtils.StopActiveIndicator ();
		}

		/// <summary>
		/// Rebinds the children in order to the machines at the same index. It needs exactly one
		/// child per list entry, because extra children would index past the end of the list.
		/// </summary>
		public void ResetMachineLimitList(){
			int i = 0;
			foreach (Transform mMachine in SelectLimitMachineData) {
				setMachineLimitList (mMachine, mCacheLimitSelectModel.machineList [i], i);
				i++;
			}
			setHoldNumber (limitMachine.holdNumber, mCacheLimitSelectModel.machineList.Count);
		}
	}
}
