/*
 * Base class for home-screen views that switches panels and canvases on and off. Its helpers show
 * a target canvas and hide others through SetGameObjectsActive. For overlay screens such as
 * options, campaign and world ranking, they also turn off the GraphicRaycaster of the canvas
 * behind, so it stops taking clicks. Two static fields are shared by every subclass instance: a
 * flag for a DB request in progress and a suspension timer. The helpers read canvases from static
 * RootBaseModel fields, so those must be set before any helper runs.
 */
using BrateRel.vt.root;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
	public class HomeBaseView : View
	{
		/// <summary>
		/// DBのリクエストのチエック
		/// </summary>
		public static bool DbRequestIng = false;

		/// <summary>
		/// 一時無効化のタイマー
		/// </summary>
		public static float suspendedTimes = 0;

		//--------------------------------------------------    
		// Signals
		//--------------------------------------------------    
		[Inject]
		public IEventDispatcher dispatcher {	get;	set;	}

		/// <summary>
		/// Returns to the home screen. It hides every given transform, then shows the home canvas
		/// and offset. It also turns the home canvas raycaster back on, since the overlay helpers
		/// may have turned it off.
		/// </summary>
		protected void SetHomeActive(params Transform[] transforms)
		{
			SetGameObjectsActive(transforms, false);
			ComponentUtils.SetActiveTransform(RootBaseModel.homeUiCanvas, true);
			ComponentUtils.SetActiveTransform(RootBaseModel.homeOffset, true);
			RootBaseModel.homeUiCanvas.GetComponent<GraphicRaycaster>().enabled = true;
		}
		/**
		 * MapAreaのActive
		 */

		protected void SetMapAreaActive(Transform hidenTF)
		{
			ComponentUtils.SetActiveTransform(hidenTF, false);
			ComponentUtils.SetActiveTransform(RootBaseModel.mapAreaOffset, true);
		}
		
		/**
		 * MapAreaのCanvasBuilderのActive
		 */
		
		protected void SetMapAreaCanvasChange(Transform showCanvas, Transform[] HidenCanvas)
		{
			// Hides first and shows second, so showCanvas stays visible even if it is also listed
			// in HidenCanvas.
			SetGameObjectsActive(HidenCanvas, false);
			ComponentUtils.SetActiveTransform(showCanvas, true);
		}

		protected void SetMapAreaCanvasActive(Transform showCanvas)
		{
			ComponentUtils.SetActiveTransform(showCanvas, true);
		}
		/**
		 * Optionのview
		 */
		protected void SetOptonActive(Transform hidenTF)
		{
			// Opens the option overlay, turns off clicks on the canvas behind it, then asks
			// HomeOptionView to reset its data.
			ComponentUtils.SetActiveTransform(RootBaseModel.optionCanvas, true);
			((GraphicRaycaster)hidenTF.GetComponent(typeof(GraphicRaycaster))).enabled = false;
			RootBaseModel.homeView.GetComponent<HomeOptionView>().ResetOptionViewData();
		}

		/**
		 * Optionのview切換画面のActive
		 */

		protected void SetOptionCanvasChange(Transform showCanvas, params Transform[] HidenCanvas)
		{
			// Closes any open web view before switching option pages.
			MonoSingleton<UniWebUtils>.Instance.CloseWebView();
			SetGameObjectsActive(HidenCanvas, false);
			ComponentUtils.SetActiveTransform(showCanvas, true);
		}
		/**
		 * MissonのActive
		 */

		protected void SetMissonActive(Transform hidenTF)
		{
			((GraphicRaycaster)hidenTF.GetComponent(typeof(GraphicRaycaster))).enabled = false;
		}
		/**
		 * Campaignのview
		 */
		protected void SetCampaignActive(Transform hidenTF)
		{
			// Shows the serial-code canvas over hidenTF, whose raycaster is turned off so clicks
			// do not reach it.
			ComponentUtils.SetActiveTransform(RootBaseModel.serialCodeCanvas, true);
			((GraphicRaycaster)hidenTF.GetComponent(typeof(GraphicRaycaster))).enabled = false;
		}

		/**
		 * Campaignのview切換画面のActive
		 */

		protected void SetCampaignCanvasChange(Transform showCanvas, Transform[] HidenCanvas)
		{
			SetGameObjectsActive(HidenCanvas, false);
			ComponentUtils.SetActiveTransform(showCanvas, true);
		}
		
		/**
		 * Rankingのview切換画面のActive
		 */
		
		protected void SetRankingScrollChange(Transform showScroll, Transform HidenScroll1, Transform HidenScroll2)
		{
			// Runs in this order: HidenScroll1 off, showScroll on, HidenScroll2 off. If showScroll
			// is the same as HidenScroll2, it ends up hidden.
			ComponentUtils.SetActiveTransform(HidenScroll1, false);
			ComponentUtils.SetActiveTransform(showScroll, true);
			ComponentUtils.SetActiveTransform(HidenScroll2, false);
		}
		
		/**
		 * RankingWorldをInbox画面を開く時Activeにする
		 */
		
		protected void SetRankingWorldInboxActive(Transform hidenTF)
		{
			// Shows the world ranking canvas and turns off clicks on hidenTF behind it.
			ComponentUtils.SetActiveTransform(RootBaseModel.rankingWorldCanvas, true);
			((GraphicRaycaster)hidenTF.GetComponent(typeof(GraphicRaycaster))).enabled = false;
		}

		protected void SetGameObjectsActive(Transform[] transforms, bool active)
		{
			// A null array is ignored, and a params call with no arguments gives an empty array,
			// so the loop does nothing.
			if (null != transforms)
			{
				for (var i = 0; i < transforms.Length; ++i)
				{
					transforms[i].gameObject.SetActive(active);
				}
			}
		}
	} // class HomeBaseView
}
