/*
 * Error popup on the ErrorCanvas. init resolves unassigned references by path, and
 * NotifyErrorActive shows the canvas. OnBuyStart shows a loading overlay with an activity
 * indicator, then for a non-zero id tears both down and reports Error_Close.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace BrateRel.vt.root{
	public class ErrorView : ShowBaseView {
		[SerializeField]
		private Transform textWindow;
		
		[SerializeField]
		private Transform loadingBackGround;
		
		[SerializeField]
		private Text description;
		
		[SerializeField]
		private Text finishBtnName;
		

		/// <summary>
		/// description is searched under textWindow, so textWindow must be resolved first. Each
		/// lookup only runs when the Inspector left that field empty.
		/// </summary>
		internal void init(){
			if(loadingBackGround == null)
			{
				loadingBackGround = RootBaseModel.ErrorCanvas.FindChild("Offset/LoadingBackGround").transform;
			}
			if(textWindow == null)
			{
				textWindow = RootBaseModel.ErrorCanvas.FindChild("Offset/Background/Top/Center/Window").transform;
			}
			if(description == null)
			{
				description = textWindow.FindChild("DescriptionText").GetComponent<Text>();
			}
			if(finishBtnName == null)
			{
				finishBtnName = RootBaseModel.ErrorCanvas.FindChild("Offset/Background/Bottom/Left/Buttons/OK/Text").GetComponent<Text>();
			}
		}


		public void OnBackHomeStart(){
		}
		
		
		public void OnBuyStart(int id){
			ComponentUtils.SetActiveGameobject(loadingBackGround.gameObject,true);
			NavigationDialogUtils.StartActiveIndicator(GetComponent<MonoBehaviour>());
			
			if(id == 0)
			{
			}
			else
			{
				RootBaseModel.ErrorCanvas.gameObject.SetActive(false);
				ComponentUtils.SetActiveGameobject(loadingBackGround.gameObject,false);
				NavigationDialogUtils.StopActiveIndicator();
				dispatcher.Dispatch("Error_Close",ShopActive.BuyResultOpen);
			}
		}

		public void OnTimer(){
			// Passes 10, so the non-zero branch of OnBuyStart runs and the popup closes with
			// ShopActive.BuyResultOpen as the Error_Close payload.
			OnBuyStart(10);
		}

		public void NotifyErrorActive(){
			RootBaseModel.ErrorCanvas.gameObject.SetActive(true);
		}
	}
}
