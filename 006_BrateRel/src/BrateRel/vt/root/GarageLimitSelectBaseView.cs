/*
 * Backs the limit-break machine selection screen by resolving its widgets on
 * GarageCommonSelectCanvas by hierarchy path and by returning a chosen machine to the limit break
 * view. initSelectView fills each reference only while it is still null, so references set in the
 * inspector or found on an earlier call are kept. A subclass must call it before touching
 * limitMachine or the button fields. OnLimitMachineSelectViewBack records the picked unique id in
 * the cached parameters and hands them to GarageLimitBreakView for display.
 */
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;
using LitJson;

namespace BrateRel.vt.root{
	public class GarageLimitSelectBaseView : BaseGarageMachineListView {
		public GameObject MachineLimitBaseButton;
		public Transform selectNoMachine;
		public Transform tabButton;
		public Transform selectClearButton;
		public Transform selectSellButton;
		public Transform getGold;

		/// <summary>
		/// Every path is relative to GarageCommonSelectCanvas, and each lookup runs only for a
		/// field that is still null, so a second call finds nothing to do.
		/// </summary>
		protected void initSelectView(){
			if (SelectLimitMachineData == null) {
				SelectLimitMachineData = RootBaseModel.GarageCommonSelectCanvas.FindChild ("Offset/BackGround/Center/Window/PartScrollView/SelectPartData");
			}
			if (limitMachine.holdNumber == null) {
				limitMachine.holdNumber = RootBaseModel.GarageCommonSelectCanvas.FindChild ("Offset/BackGround/Center/HoldNumber/Text").GetComponent<Text> ();
			}
			if (limitMachine.scrollView == null) {
				limitMachine.scrollView = RootBaseModel.GarageCommonSelectCanvas.FindChild ("Offset/BackGround/Center/Window/PartScrollView");
			}
			if (limitMachine.sortButtonText == null) {
				limitMachine.sortButtonText = RootBaseModel.GarageCommonSelectCanvas.FindChild ("Offset/Top/TabSorting/Text").GetComponent<Text>();
			}
			if (limitMachine.sortButton == null) {
				limitMachine.sortButton = RootBaseModel.GarageCommonSelectCanvas.FindChild ("Offset/Top/TabSorting");
			}
			if (limitMachine.closeButton == null) {
				limitMachine.closeButton = RootBaseModel.GarageCommonSelectCanvas.FindChild ("Offset/BackGround/CloseButton");
			}
			if (selectNoMachine == null) {
				selectNoMachine = RootBaseModel.GarageCommonSelectCanvas.FindChild ("Offset/BackGround/Center/NoMachine");
			}
			if (tabButton == null) {
				tabButton = RootBaseModel.GarageCommonSelectCanvas.FindChild ("Offset/Top/TabButton");
			}
			if (selectClearButton == null) {
				selectClearButton = RootBaseModel.GarageCommonSelectCanvas.FindChild ("Offset/BackGround/SelectClearButton");
			}
			if (selectSellButton == null) {
				selectSellButton = RootBaseModel.GarageCommonSelectCanvas.FindChild ("Offset/BackGround/SelectSellButton");
			}
			if (getGold == null) {
				getGold = RootBaseModel.GarageCommonSelectCanvas.FindChild ("Offset/BackGround/GetGold");
			}
		}
			
		/// <summary>
		/// A limitParam whose type is Base gets the id as BaseUniqueId, and any other type gets it
		/// as MaterialUniqueId. The other slot keeps its earlier value.
		/// </summary>
		protected void OnLimitMachineSelectViewBack(LimitBreakSelectModel mCacheSelectModel,string uniqueId){
			if (mCacheSelectModel.limitParam.type == LimitSelectType.Base) {
				mCacheSelectModel.limitParam.BaseUniqueId = uniqueId;
			} else {
				mCacheSelectModel.limitParam.MaterialUniqueId = uniqueId;
			}
			// GarageLimitBreakView is looked up by name under GarageViewRoot on every call, and it
			// receives the same limitParam object that was just written.
			RootBaseModel.GarageViewRoot.FindChild ("GarageLimitBreakView").GetComponent<GarageLimitBreakView> ().ShowSelectResult (mCacheSelectModel.limitParam);
		}
	}
}
