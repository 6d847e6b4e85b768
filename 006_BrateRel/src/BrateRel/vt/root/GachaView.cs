/*
 * Drives the gacha screen, where each button starts a draw or switches between the normal, premium
 * and limited-time pages. init prepares the common canvas and labels, and while the limited gacha
 * is still open it starts a once-a-minute countdown that writes the remaining time into the event
 * tab label of all three pages. SetGachaViewInitData stores the GachaModel, fills price and count
 * labels from its cost lists, and then opens the tab for the gacha type held in
 * HomeManageSingleton's gachaUpdateModel. Each draw button fills the shared gachaUpdateParam and
 * passes it to AssetBundleOverCheck, so SetGachaViewInitData must run before any paid button is
 * pressed. Tab handlers switch which select canvas is active and reopen the embedded web page, and
 * they hide the event tab behind a dialog once HomeView.GachaHomeTimeCalculate returns false.
 */
using System;
using System.Collections.Generic;
using Telravel;
using strange.extensions.command.impl;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace BrateRel.vt.root
{
	/// <summary>
	/// ガシャ画面Viewクラス
	/// </summary>
	public class GachaView : GachaViewBase
	{
        //Gachaモデル
        private GachaModel mGachaModel;
		
		//Gacha更新モデル
		private GachaUpdateModel gachaUpdateParam;
		
		//表示制御のためのフラグ
		private bool gachaTutorialFlag;
		//LimitGachaのステータスフラグ
		public bool isLimtgachaFinish;
		
		/// <summary>
		/// Does no setup of its own; the working state is built later by init and
		/// SetGachaViewInitData.
		/// </summary>
		public GachaView()
		{
		}

		/// <summary>
		///      画面を初期化する
		/// </summary> 
		internal void init()
		{
			// Created again on each init and then reused by every draw button. Each button
			// overwrites all five of its fields (type, pattern, cost list, currency amount, count)
			// before calling AssetBundleOverCheck, so no value carries over from an earlier press.
			gachaUpdateParam = new GachaUpdateModel();
			//ガシャ共通画面を読み込む
			RootBaseModel.GachaCommonCanvas();
			// 画面UIの初期化する
			GachaInit();
			//UI言語設定
			InitUILocalization();
			//ガチャ画面開く通信許可
			HomeBaseView.DbRequestIng = false;
			//LimitGachaのステータスフラグ
			isLimtgachaFinish = false;
			
			//マシンとパーツの抽選リミットを終了するかのチェック
			if (HomeView.GachaHomeTimeCalculate()) {
				//OnGachaStart を呼ばれているかのチェック
				if (IsInvoking("OnGachaRemainderTime")) {
					//OnGachaStart をキャンセル
					CancelInvoke("OnGachaRemainderTime");
				}
				// Runs OnGachaRemainderTime at once and then every 60 seconds. The CancelInvoke
				// just above keeps a repeated init from stacking two repeating timers. The repeat
				// is stopped from inside the tick by GachaTargetTimeCount once the end time is
				// reached.
				InvokeRepeating("OnGachaRemainderTime", 0, 60);
			}
		}
		
		/// <summary>
		/// レジューム処理（Unity標準）
		/// </summary>
		/// <param name="pauseStatus"></param>
		void OnApplicationPause(bool pauseStatus){
			//マシンとパーツの抽選リミットを終了するかのチェック
			if (HomeView.GachaHomeTimeCalculate()) {
				//アプリケーション復帰の場合時
				if (!pauseStatus) {
					// When the app resumes while the limited gacha is still open, the label is
					// refreshed once after one second instead of waiting for the next minute tick.
					// This does not start a second repeating timer.
					Invoke("OnGachaRemainderTime", 1.0f);
				}
			}
		}

        #region 領域へのイベント：Public(内部)

		/// <summary>
		///      カウントタスク
		/// </summary> 
		public void OnGachaRemainderTime(){
			//抽選終了時間
			string endTime= HomeManageSingleton.Instance().homeManageModel.gachaModel.limitGachaInfo.limitEndTime;
			//プロフィール情報
			string serverTime= HomeManageSingleton.Instance().homeManageModel.profileInfo.nowServerTime;
			// Returns an empty string when either time string is empty, "0" once the end time has
			// passed, and otherwise the formatted remaining time.
			string gachaTargetTime = GachaTargetTimeCount(endTime,serverTime);
			if (gachaTargetTime == "0") {
				// The "0" case still goes through the formatter with zero seconds, so all three
				// tabs show the formatter's zero text instead of a literal "0".
				string content = DateTimeUtils.GetRemainTime(0);
				normalGacha.eventTabTextTime.text = content;
				premiumGacha.eventTabTextTime.text = content;
				eventGacha.eventTabTextTime.text = content;
			} else {
				//全体的な部分
				normalGacha.eventTabTextTime.text = gachaTargetTime;
				premiumGacha.eventTabTextTime.text = gachaTargetTime;
				eventGacha.eventTabTextTime.text = gachaTargetTime;
			}
		}
		
		/// <summary>
		///      カウントタスク
		/// </summary> 
		public string GachaTargetTimeCount(string endTime,string serverTime){
			// Stays empty unless the formatter branch at the end is reached.
			string gachaTimeCountMessage = string.Empty;
			// Both inputs are checked before parsing, so empty text returns at once and the three
			// tab labels are set to blank text.
			if (string.Empty.Equals(endTime) || string.Empty.Equals(serverTime)) {
				Debug.Log("null or blank");
				return string.Empty;
			}
			//抽選終了時間
			DateTime endDate = Convert.ToDateTime(endTime);
			
			//サーバー時間
			DateTime serverDate = Convert.ToDateTime(serverTime);
			
			//差を取る
			TimeSpan ts = endDate.Subtract(serverDate);
			
			//抽選時間終了の場合
			if (ts.TotalSeconds <= 0) {
				// Stops the per-minute repeat from inside the tick, so the zero display is the
				// last countdown update. For example, an end time 30 seconds before the server
				// time gives TotalSeconds of -30 and takes this branch.
				CancelInvoke("OnGachaRemainderTime");
				return "0";
			}
			// Convert.ToInt32 rounds the double to the nearest whole second. A gap of 1 h 2 min
			// 3.6 s is 3723.6 s, which is passed to GetRemainTime as 3724.
			gachaTimeCountMessage  = DateTimeUtils.GetRemainTime(Convert.ToInt32(ts.TotalSeconds));
			return gachaTimeCountMessage;
		}
		
		
		/// <summary>
		///      解体する
		/// </summary> 
		internal void uninit()
		{
			// ガシャ廠ページの項目を解体
			normalGacha = null;
			// プレミアムガシャ廠のページの項目を解体
			premiumGacha = null;
		}

        /// <summary>
        /// UI言語設定
        /// </summary>
        private void InitUILocalization()
        {
            //通常
            if (normalGacha.garageButtonText != null)
            {
                // 「ガレージを確認する」
                normalGacha.garageButtonText.text = LabelUtils.GetLabel("Gacha_00000009");
            }
            //プレミアム
            if (premiumGacha.garageButtonText != null)
            {
                // 「ガレージを確認する」
				premiumGacha.garageButtonText.text = LabelUtils.GetLabel("Gacha_00000009");
            }
            //ラビリット
            if (eventGacha.garageButtonText != null)
            {
                // 「ガレージを確認する」
				eventGacha.garageButtonText.text = LabelUtils.GetLabel("Gacha_00000009");
            }
            //通常
            if (normalGacha.freeButtonText != null)
            {
                // 「無料」
                normalGacha.freeButtonText.text = LabelUtils.GetLabel("Gacha_00000007");
            }
        }

		/// <summary>
		///      ホーム画面へ戻るボタンが押された時の処理
		/// </summary> 
		public void OnBackHomeStart()
		{
			// Like every handler here, it closes the embedded page first, then plays the tap
			// sound, and only then dispatches the return-home event.
			MonoSingleton<UniWebUtils>.Instance.CloseWebView();
            dispatcher.Dispatch("PlaySE", "SE047");
            dispatcher.Dispatch(HomeEvent.HomeBack);
		}
		
		/// <summary>
        ///     ガレージボタンが押された時の処理
		/// </summary> 
		public void OnGaragePlayStart()
		{
			//CarDetailModelからガレージカーのホーム変更に使われるCarInfoを取得
			if (RootBaseModel.GarageCanvas != null)
			{
				// The whole body is skipped when no garage canvas exists, so the button then has
				// no effect at all.
				MonoSingleton<UniWebUtils>.Instance.CloseWebView();
				//車の変更情報の作成_DataInitより移動
				HomeManageSingleton.Instance().homeCarGarageChangeInfo =  new HomeCarInfo(HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.carInfo);
			    // The garage canvas and its UI camera are activated before LoadHomeGarage is
			    // dispatched, and the home objects are hidden afterwards.
			    ComponentUtils.SetActiveTransform(RootBaseModel.GarageCanvas, true);
                ComponentUtils.SetActiveTransform(RootBaseModel.GarageUICamera, true);
				dispatcher.Dispatch("LoadHomeGarage");
				
				// Hides the home scene objects once the garage has been requested.
				HomeManageSingleton.Instance().setHomeObjectShow(false);
			}
		}
		
		/// <summary>
		///      通常お金の無料ガシャボタンが押された時の処理
		/// </summary>
		public void OnClickGoldFreeGacha()
		{
			// The free draw closes the page and plays the tap sound like the paid buttons.
			MonoSingleton<UniWebUtils>.Instance.CloseWebView();
            //SE再生
            dispatcher.Dispatch("PlaySE", "SE047");
			// 通常お金の無料ガシャビュー情報の設定
			gachaUpdateParam.gachaType = GachaTypeEnum.Normal;
			gachaUpdateParam.delicateType = DelicatePattern.NormalFree;
			// A free draw carries no cost list and a currency amount of zero, with a count fixed
			// at one. The paid buttons read both the amount and the count from a cost list.
			gachaUpdateParam.gachaParamList = null;
			gachaUpdateParam.currencyNumber = 0;
			gachaUpdateParam.gachaCount = 1;
			AssetBundleOverCheck(gachaUpdateParam);
		}

		/// <summary>
		///      通常お金の1回ガシャーボタンが押された時の処理
		/// </summary>
		public void OnClickGoldOneGacha()
		{
			MonoSingleton<UniWebUtils>.Instance.CloseWebView();
            //SE再生
            dispatcher.Dispatch("PlaySE", "SE047");
			// 通常お金の1回ガシャビュー情報の設定
			gachaUpdateParam.gachaType = GachaTypeEnum.Normal;
			gachaUpdateParam.delicateType = DelicatePattern.NormalOnce;
			gachaUpdateParam.gachaParamList = mGachaModel.normalCostList;
			// Index 0 of every cost list is the single-draw entry and index 1 the multi-draw
			// entry. SetGachaViewInitData uses the same split when it fills the labels.
			gachaUpdateParam.currencyNumber = mGachaModel.normalCostList[0].currencyNumber;
			gachaUpdateParam.gachaCount = mGachaModel.normalCostList[0].gachaNumbers;
			AssetBundleOverCheck(gachaUpdateParam);
		}
		
		/// <summary>
		///      通常お金の10回ガシャーボタンが押された時の処理
		/// </summary>
		public void OnClickGoldElevenGacha()
		{
			MonoSingleton<UniWebUtils>.Instance.CloseWebView();
            //SE再生
            dispatcher.Dispatch("PlaySE", "SE047");
            // 通常お金の10回ガシャビュー情報の設定
			gachaUpdateParam.gachaType = GachaTypeEnum.Normal;
			gachaUpdateParam.delicateType = DelicatePattern.NormalContinuity;
			gachaUpdateParam.gachaParamList = mGachaModel.normalCostList;
			// Index 1 is the multi-draw entry; the count comes from the list, so the label and the
			// request always agree.
			gachaUpdateParam.currencyNumber = mGachaModel.normalCostList[1].currencyNumber;
			gachaUpdateParam.gachaCount = mGachaModel.normalCostList[1].gachaNumbers;
			AssetBundleOverCheck(gachaUpdateParam);
		}
		
		/// <summary>
		///      プレミアムジェムマシン1回ガシャーボタン
		/// </summary>
		public void OnClickGemMachineOneGacha()
		{	
			MonoSingleton<UniWebUtils>.Instance.CloseWebView();
            //SE再生
            dispatcher.Dispatch("PlaySE", "SE047");
			// Premium machine draws read preMGInfoList, and premium parts draws read
			// prePGInfoList.
			gachaUpdateParam.gachaType = GachaTypeEnum.Premium;
			gachaUpdateParam.delicateType = DelicatePattern.MachineOnce;
			gachaUpdateParam.gachaParamList = mGachaModel.preMGInfoList; 
			gachaUpdateParam.currencyNumber = mGachaModel.preMGInfoList[0].currencyNumber;
			gachaUpdateParam.gachaCount = mGachaModel.preMGInfoList[0].gachaNumbers;
			AssetBundleOverCheck(gachaUpdateParam);
		}
		
		/// <summary>
		///      プレミアムジェムマシン10回ガシャーボタン
		/// </summary>
		public void OnClickGemMachineElevenGacha()
		{
			MonoSingleton<UniWebUtils>.Instance.CloseWebView();
            //SE再生
            dispatcher.Dispatch("PlaySE", "SE047");
			// プレミアムジェムマシン10回ガシャビュー情報の設定
			gachaUpdateParam.gachaType = GachaTypeEnum.Premium;
			gachaUpdateParam.delicateType = DelicatePattern.MachineContinuity;
			gachaUpdateParam.gachaParamList = mGachaModel.preMGInfoList;
			gachaUpdateParam.currencyNumber = mGachaModel.preMGInfoList[1].currencyNumber;
			gachaUpdateParam.gachaCount = mGachaModel.preMGInfoList[1].gachaNumbers;
			AssetBundleOverCheck(gachaUpdateParam);
		}
		
		/// <summary>
		///      プレミアムジェムパーツ1回ガシャーボタン
		/// </summary>
		public void OnClickGemPartsOneGacha()
		{
			MonoSingleton<UniWebUtils>.Instance.CloseWebView();
            //SE再生
            dispatcher.Dispatch("PlaySE", "SE047");
			// プレミアムジェムパーツ1回ガシャビュー情報の設定
			gachaUpdateParam.gachaType = GachaTypeEnum.Premium;
			// Same as the machine buttons, but it draws from the parts cost list.
			gachaUpdateParam.delicateType = DelicatePattern.PartsOnce;
			gachaUpdateParam.gachaParamList = mGachaModel.prePGInfoList;
			gachaUpdateParam.currencyNumber = mGachaModel.prePGInfoList[0].currencyNumber;
			gachaUpdateParam.gachaCount = mGachaModel.prePGInfoList[0].gachaNumbers;
			AssetBundleOverCheck(gachaUpdateParam);
		}
		
		/// <summary>
		///      プレミアムジェムパーツ10回ガシャーボタン
		/// </summary>
		public void OnClickGemPartsElevenGacha()
		{
			MonoSingleton<UniWebUtils>.Instance.CloseWebView();
            //SE再生
            dispatcher.Dispatch("PlaySE", "SE047");
			// プレミアムジェムパーツ10回ガシャビュー情報の設定
			gachaUpdateParam.gachaType = GachaTypeEnum.Premium;
			gachaUpdateParam.delicateType = DelicatePattern.PartsContinuity;
			gachaUpdateParam.gachaParamList = mGachaModel.prePGInfoList;
			gachaUpdateParam.currencyNumber = mGachaModel.prePGInfoList[1].currencyNumber;
			gachaUpdateParam.gachaCount = mGachaModel.prePGInfoList[1].gachaNumbers;
			AssetBundleOverCheck(gachaUpdateParam);
		}
		
		/// <summary>
		///      プレミアム初回マシン1回ガシャーボタン
		/// </summary>
		public void OnClickFirstGemMachineOneGacha()
		{
			MonoSingleton<UniWebUtils>.Instance.CloseWebView();
            //SE再生
            dispatcher.Dispatch("PlaySE", "SE047");
			// プレミアム初回マシン1回ガシャビュー情報の設定
			gachaUpdateParam.gachaType = GachaTypeEnum.Premium;
			gachaUpdateParam.delicateType = DelicatePattern.MachineOnceFirst;
			gachaUpdateParam.gachaParamList = mGachaModel.preMGInfoList;
			// The first-time variants charge currencyNumberFirstTime instead of currencyNumber and
			// use the *First patterns. The draw count is still read from gachaNumbers.
			gachaUpdateParam.currencyNumber = mGachaModel.preMGInfoList[0].currencyNumberFirstTime;
			gachaUpdateParam.gachaCount = mGachaModel.preMGInfoList[0].gachaNumbers;
			AssetBundleOverCheck(gachaUpdateParam);
		}

		/// <summary>
		///      プレミアム初回マシン10回ガシャーボタン
		/// </summary>
		public void OnClickFirstGemMachineElevenGacha()
		{
			MonoSingleton<UniWebUtils>.Instance.CloseWebView();
            //SE再生
            dispatcher.Dispatch("PlaySE", "SE047");
			// プレミアム初回マシン10回ガシャビュー情報の設定
			gachaUpdateParam.gachaType = GachaTypeEnum.Premium;
			gachaUpdateParam.delicateType = DelicatePattern.MachineContinuityFirst;
			gachaUpdateParam.gachaParamList = mGachaModel.preMGInfoList;
			// Multi-draw first-time price, taken from the index 1 entry.
			gachaUpdateParam.currencyNumber = mGachaModel.preMGInfoList[1].currencyNumberFirstTime;
			gachaUpdateParam.gachaCount = mGachaModel.preMGInfoList[1].gachaNumbers;
			AssetBundleOverCheck(gachaUpdateParam);
		}
		
		/// <summary>
		///      プレミアム初回パーツ1回ガシャーボタン
		/// </summary>
		public void OnClickFirstGemPartsOneGacha()
		{
			MonoSingleton<UniWebUtils>.Instance.CloseWebView();
            //SE再生
            dispatcher.Dispatch("PlaySE", "SE047");
			// プレミアム初回パーツ1回ガシャビュー情報の設定
			gachaUpdateParam.gachaType = GachaTypeEnum.Premium;
			gachaUpdateParam.delicateType = DelicatePattern.PartsOnceFirst;
			gachaUpdateParam.gachaParamList = mGachaModel.prePGInfoList;
			// First-time single parts draw, using the parts list's first-time price.
			gachaUpdateParam.currencyNumber = mGachaModel.prePGInfoList[0].currencyNumberFirstTime;
			gachaUpdateParam.gachaCount = mGachaModel.prePGInfoList[0].gachaNumbers;
			AssetBundleOverCheck(gachaUpdateParam);
		}
		
		/// <summary>
		///      プレミアム初回パーツ10回ガシャーボタン
		/// </summary>
		public void OnClickFirstGemPartsElevenGacha()
		{
			MonoSingleton<UniWebUtils>.Instance.CloseWebView();
            //SE再生
            dispatcher.Dispatch("PlaySE", "SE047");
			// プレミアム初回パーツ10回ガシャビュー情報の設定
			gachaUpdateParam.gachaType = GachaTypeEnum.Premium;
			gachaUpdateParam.delicateType = DelicatePattern.PartsContinuityFirst;
			gachaUpdateParam.gachaParamList = mGachaModel.prePGInfoList;
			// First-time multi parts draw.
			gachaUpdateParam.currencyNumber = mGachaModel.prePGInfoList[1].currencyNumberFirstTime;
			gachaUpdateParam.gachaCount = mGachaModel.prePGInfoList[1].gachaNumbers;
			AssetBundleOverCheck(gachaUpdateParam);
		}

		/// <summary>
		///      ラビリットガシャマシン1回ガシャーボタン
		/// </summary>
		public void OnClickLimitMachineOneGacha()
		{
			//ガシャリミットを終了するかのチャック
			if (HomeView.GachaHomeTimeCalculate()) {
				// The limit is checked again at tap time, because the button can still be visible
				// after the period has ended.
				MonoSingleton<UniWebUtils>.Instance.CloseWebView();
                //SE再生
                dispatcher.Dispatch("PlaySE", "SE047");
				// Limited draws reuse the same DelicatePattern values as premium draws; only
				// gachaType Limit and the limitGachaInfo lists tell them apart.
				gachaUpdateParam.gachaType = GachaTypeEnum.Limit;
				gachaUpdateParam.delicateType = DelicatePattern.MachineOnce;
				gachaUpdateParam.gachaParamList =mGachaModel.limitGachaInfo.limitMGInfoList;
				gachaUpdateParam.currencyNumber =mGachaModel.limitGachaInfo.limitMGInfoList[0].currencyNumber;
				gachaUpdateParam.gachaCount = mGachaModel.limitGachaInfo.limitMGInfoList[0].gachaNumbers;
				AssetBundleOverCheck(gachaUpdateParam);
			}else{
				MonoSingleton<UniWebUtils>.Instance.CloseWebView();
				// Marks the limited gacha as ended. When the dialog's button then runs
				// OnNormalTabButtonClick, that handler skips its own ended dialog and opens the
				// normal page anyway.
				isLimtgachaFinish = true;
				NavigationDialogUtils.OpenCustomMessageBox(CustomDialogUtils.ButtonType.one,string.Empty,LabelUtils.GetLabel("Gacha_00000025"),new Action(OnNormalTabButtonClick));
			}
		}
		
		/// <summary>
		///      ラビリットガシャマシン10回ガシャーボタン
		/// </summary>
		public void OnClickLimitMachineElevenGacha()
		{
			//ガシャリミットを終了するかのチャック
			if (HomeView.GachaHomeTimeCalculate()) {
				MonoSingleton<UniWebUtils>.Instance.CloseWebView();
                //SE再生
                dispatcher.Dispatch("PlaySE", "SE047");
				// ラビリットガシャマシン10回ビュー情報の設定
				gachaUpdateParam.gachaType = GachaTypeEnum.Limit;
				gachaUpdateParam.delicateType = DelicatePattern.MachineContinuity;
				gachaUpdateParam.gachaParamList =mGachaModel.limitGachaInfo.limitMGInfoList;
				// The multi-draw machine entry comes from index 1 of the limited machine list.
				gachaUpdateParam.currencyNumber =mGachaModel.limitGachaInfo.limitMGInfoList[1].currencyNumber;
				gachaUpdateParam.gachaCount = mGachaModel.limitGachaInfo.limitMGInfoList[1].gachaNumbers;
				AssetBundleOverCheck(gachaUpdateParam);
			}else{
				// The same ended path as the single machine button: set the flag, close the page,
				// and route the dialog back to the normal tab.
				isLimtgachaFinish = true;
				MonoSingleton<UniWebUtils>.Instance.CloseWebView();
				NavigationDialogUtils.OpenCustomMessageBox(CustomDialogUtils.ButtonType.one,string.Empty,LabelUtils.GetLabel("Gacha_00000025"),new Action(OnNormalTabButtonClick));
				
			}
			
		}
		
		/// <summary>
		///      ラビリットガシャパーツ1回ガシャーボタン
		/// </summary>
		public void OnClickLimitPartsOneGacha()
		{
			//ガシャリミットを終了するかのチャック
			if (HomeView.GachaHomeTimeCalculate()) {
				MonoSingleton<UniWebUtils>.Instance.CloseWebView();
                //SE再生
                dispatcher.Dispatch("PlaySE", "SE047");
				// ラビリットガシャパーツ1回ビュー情報の設定
				gachaUpdateParam.gachaType = GachaTypeEnum.Limit;
				gachaUpdateParam.delicateType = DelicatePattern.PartsOnce;
				gachaUpdateParam.gachaParamList =mGachaModel.limitGachaInfo.limitPGInfoList;
				// Limited parts draws read limitPGInfoList.
				gachaUpdateParam.currencyNumber =mGachaModel.limitGachaInfo.limitPGInfoList[0].currencyNumber;
				gachaUpdateParam.gachaCount = mGachaModel.limitGachaInfo.limitPGInfoList[0].gachaNumbers;
				AssetBundleOverCheck(gachaUpdateParam);
			}else{
				// Setting the flag first means that after the dialog the normal tab opens its web
				// page.
				isLimtgachaFinish = true;
				MonoSingleton<UniWebUtils>.Instance.CloseWebView();
				NavigationDialogUtils.OpenCustomMessageBox(CustomDialogUtils.ButtonType.one,string.Empty,LabelUtils.GetLabel("Gacha_00000025"),new Action(OnNormalTabButtonClick));
			}
		}
		
		/// <summary>
		///      ラビリットガシャパーツ10回ガシャーボタン
		/// </summary>
		public void OnClickLimitPartsElevenGacha()
		{
			//ガシャリミットを終了するかのチャック
			if (HomeView.GachaHomeTimeCalculate()) {
				MonoSingleton<UniWebUtils>.Instance.CloseWebView();
                //SE再生
                dispatcher.Dispatch("PlaySE", "SE047");
				// ラビリットガシャパーツ10回ビュー情報の設定
				gachaUpdateParam.gachaType = GachaTypeEnum.Limit;
				gachaUpdateParam.delicateType = DelicatePattern.PartsContinuity;
				gachaUpdateParam.gachaParamList =mGachaModel.limitGachaInfo.limitPGInfoList;
				// The multi-draw parts entry comes from index 1.
				gachaUpdateParam.currencyNumber =mGachaModel.limitGachaInfo.limitPGInfoList[1].currencyNumber;
				gachaUpdateParam.gachaCount = mGachaModel.limitGachaInfo.limitPGInfoList[1].gachaNumbers;
				AssetBundleOverCheck(gachaUpdateParam);
			}else{
				// Ended path, identical to the other limited buttons.
				isLimtgachaFinish = true;
				MonoSingleton<UniWebUtils>.Instance.CloseWebView();
				NavigationDialogUtils.OpenCustomMessageBox(CustomDialogUtils.ButtonType.one,string.Empty,LabelUtils.GetLabel("Gacha_00000025"),new Action(OnNormalTabButtonClick));
			}
		}

		/// <summary>
		///      抽選結果確認ボタン
		/// </summary>
		public void OnclickOnCloseMessageCanvas()
		{
            dispatcher.Dispatch("PlaySE", "SE047");
			// Hides the result message canvas before deciding which screen gets its input back.
			ComponentUtils.SetActiveTransform(RootBaseModel.MessageGachaCanvas, false);
			// The type comes from the shared update model, not from gachaUpdateParam, so the last
			// gacha type recorded there chooses the page to restore.
			GachaTypeEnum tempGachaType = HomeManageSingleton.Instance().gachaUpdateModel.gachaType;
			// When maxCountOut is set, the flag is cleared and the select canvas for the last
			// gacha type is reactivated with its raycaster re-enabled. Otherwise only the
			// multi-draw result canvas gets input back.
			if(this.maxCountOut){
				Debug.Log("maxCountOut ");
				// Read before reopening the page, so that an open tutorial popup keeps the web
				// view closed.
				gachaTutorialFlag = TutorialModelView.pupUpWondow;
				maxCountOut = false;
				if (tempGachaType == GachaTypeEnum.Normal)
				{
					ComponentUtils.SetActiveTransform(RootBaseModel.NormalGachaSelectCanvas, true);
					// 通常ガシャポイントButtonを使用可
					RootBaseModel.NormalGachaSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
					if (!gachaTutorialFlag) {
						MonoSingleton<UniWebUtils>.Instance.OpenWebViewAtRect("http://static.example/Live/Android/html/gacha/normal_gacha_informations.html", RootBaseModel.NormalGachaWebView);
					}
				}
				else if (tempGachaType == GachaTypeEnum.Premium)
				{
					// Recomputes the first-time and normal premium buttons from the profile flags
					// before the canvas is shown again.
					this.setPremiumButtonShow();
					ComponentUtils.SetActiveTransform(RootBaseModel.PremiumGachaSelectCanvas, true);
					// プレミアムガシャポイントButtonを使用可
					RootBaseModel.PremiumGachaSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
					if (!gachaTutorialFlag) {
						MonoSingleton<UniWebUtils>.Instance.OpenWebViewAtRect("http://static.example/Live/Android/html/gacha/premium_gacha_informations.html", RootBaseModel.PremiumGachaWebView);
					}
				}
				else if (tempGachaType == GachaTypeEnum.Limit)
				{
					// The limited case re-enables its canvas and always opens its page through
					// LimitGachaStatus; the tutorial flag is not consulted here.
					ComponentUtils.SetActiveTransform(RootBaseModel.EventGachaSelectCanvas, true);
					//ラビリットガシャポイントButtonを使用可
					RootBaseModel.EventGachaSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
					// Passes the stored limitGachaStatus, but every branch of LimitGachaStatus
					// opens the same page.
					LimitGachaStatus(HomeManageSingleton.Instance().homeManageModel.gachaModel.limitGachaInfo.limitGachaStatus);
				}
			} else {
				//連続ガシャ結果のButtonを使用可
				RootBaseModel.ContinuityGachaResultCanvas.GetComponent<GraphicRaycaster>().enabled = true;
			}
			
		}
		
		/// <summary>
		///      通貨不足画像抽選結果確認ボタン
		/// </summary>
		public void OnCloseCurrencyLackCanvas(){
            // Plays the tap sound and clears maxGoldLess before input is restored.
            dispatcher.Dispatch("PlaySE", "SE047");
			//ガシャタイプ
			GachaTypeEnum tempGachaType = HomeManageSingleton.Instance().gachaUpdateModel.gachaType;
			// Clears the flag only when it is set; the end state is false either way.
			if (maxGoldLess) {
				maxGoldLess = false;
			}
			// Only the normal and premium select canvases get their raycasters back; for a Limit
			// type this handler restores no input.
			if (tempGachaType == GachaTypeEnum.Normal)
			{
				// 通常ガシャポイントButtonを使用可
				RootBaseModel.NormalGachaSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
			}
			else if (tempGachaType == GachaTypeEnum.Premium)
			{
				// プレミアムガシャポイントButtonを使用可
				RootBaseModel.PremiumGachaSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
			}
		}

		// <summary>
		/// GachaViewのデータ初期化
		/// </summary>
		public void SetGachaViewInitData (GachaModel gachaModel)
		{
			//Gachaモデル
			this.mGachaModel = gachaModel;
			//ガシャタイプ
			GachaTypeEnum tempGachaType = HomeManageSingleton.Instance().gachaUpdateModel.gachaType;
			//回数のラベルを取得
			string time = LabelUtils.GetLabel("CommonUnit_00000001");
			//通常
			List<RegularMenuCost>  normalCostList = gachaModel.normalCostList;
			//フリーガシャ状態
			setNormalButtonShow();
			// Each price label shows currencyNumber, and each title label shows gachaNumbers
			// followed by the CommonUnit_00000001 label. For example, gachaNumbers 11 gives "11"
			// followed by that unit text. A null or empty list leaves the labels unchanged.
			if (normalCostList != null && normalCostList.Count > 0)
			{
				// Single-draw price.
				normalGacha.onePointText.text = normalCostList[0].currencyNumber.ToString();
				//(1回)
				normalGacha.oneTitleText.text = normalCostList[0].gachaNumbers.ToString() + time;
				// Multi-draw price, from index 1.
				normalGacha.elevenPointText.text = normalCostList[1].currencyNumber.ToString();
				//(11回)
				normalGacha.elevenTitleText.text = normalCostList[1].gachaNumbers.ToString() + time;
			}
			//プレミアム
			List<RegularMenuCost>  preMGInfoList = gachaModel.preMGInfoList;
			//プレミアムのボタン
			if (preMGInfoList != null && preMGInfoList.Count > 0)
			{
				// Premium machine labels, split by index the same way as the normal list.
				premiumGacha.carOnePointText.text = preMGInfoList[0].currencyNumber.ToString();
				premiumGacha.carOneTitleText.text = preMGInfoList[0].gachaNumbers.ToString() + time;
				premiumGacha.carElevenPointText.text = preMGInfoList[1].currencyNumber.ToString();
				premiumGacha.carElevenTitleText.text = preMGInfoList[1].gachaNumbers.ToString() + time;
				// The first-time title labels reuse the same counts as the normal ones; the
				// first-time price only shows up in the draw handlers.
				premiumGacha.carOneFirstTitleText.text = preMGInfoList[0].gachaNumbers.ToString() + time;
				premiumGacha.carElevenFirstTitleText.text = preMGInfoList[1].gachaNumbers.ToString() + time;
			}
			
			// The premium parts list fills the parts labels with the same layout as the machine
			// list.
			List<RegularMenuCost>  prePGInfoList = gachaModel.prePGInfoList;
			//プレミアムのボタン
			if (prePGInfoList != null && prePGInfoList.Count > 0)
			{
				premiumGacha.partOnePointText.text = prePGInfoList[0].currencyNumber.ToString();
				premiumGacha.partOneTitleText.text = prePGInfoList[0].gachaNumbers.ToString() + time;
				premiumGacha.partElevenPointText.text = prePGInfoList[1].currencyNumber.ToString();
				premiumGacha.partElevenTitleText.text = prePGInfoList[1].gachaNumbers.ToString() + time;
				// First-time parts titles, again using the normal counts.
				premiumGacha.partOneFirstTitleText.text = prePGInfoList[0].gachaNumbers.ToString() + time;
				premiumGacha.partElevenFirstTitleText.text = prePGInfoList[1].gachaNumbers.ToString() + time;
			}
			//ラビリット
			if ((gachaModel.limitGachaInfo.limitMGInfoList != null && gachaModel.limitGachaInfo.limitMGInfoList.Count > 0) 
			   || (gachaModel.limitGachaInfo.limitPGInfoList != null && gachaModel.limitGachaInfo.limitPGInfoList.Count > 0))
			{
				// This block is entered when either limited list has entries.
				LimitGachaInfo tempLimitGachaStatus = gachaModel.limitGachaInfo;
				// limitGachaStatus 0 fills the separate machine and parts (MP) labels from both
				// lists. 1 fills the shared Single labels from the machine list, and 2 fills the
				// same Single labels from the parts list. Any other value leaves the limited
				// labels untouched.
				switch (tempLimitGachaStatus.limitGachaStatus)
				{
				case 0:
					//マシンとパーツ
					eventGacha.carOnePointTextMP.text = tempLimitGachaStatus.limitMGInfoList[0].currencyNumber.ToString();
					eventGacha.carOneTitleTextMP.text = tempLimitGachaStatus.limitMGInfoList[0].gachaNumbers.ToString() + time;
					eventGacha.carElevenPointTextMP.text = tempLimitGachaStatus.limitMGInfoList[1].currencyNumber.ToString();
					eventGacha.carElevenTitleTextMP.text = tempLimitGachaStatus.limitMGInfoList[1].gachaNumbers.ToString() + time;
					eventGacha.partOnePointTextMP.text = tempLimitGachaStatus.limitPGInfoList[0].currencyNumber.ToString();
					eventGacha.partOneTitleTextMP.text = tempLimitGachaStatus.limitPGInfoList[0].gachaNumbers.ToString() + time;
					eventGacha.partElevenPointTextMP.text = tempLimitGachaStatus.limitPGInfoList[1].currencyNumber.ToString();
					eventGacha.partElevenTitleTextMP.text = tempLimitGachaStatus.limitPGInfoList[1].gachaNumbers.ToString() + time;
					break;
				case 1:
					//マシン
					eventGacha.OnePointTextSingle.text = tempLimitGachaStatus.limitMGInfoList[0].currencyNumber.ToString();
					eventGacha.OneTitleTextSingle.text = tempLimitGachaStatus.limitMGInfoList[0].gachaNumbers.ToString() + time;
					eventGacha.ElevenPointTextSingle.text = tempLimitGachaStatus.limitMGInfoList[1].currencyNumber.ToString();
					eventGacha.ElevenTitleTextSingle.text = tempLimitGachaStatus.limitMGInfoList[1].gachaNumbers.ToString() + time;
					break;
				case 2:
					//パーツ
					eventGacha.OnePointTextSingle.text = tempLimitGachaStatus.limitPGInfoList[0].currencyNumber.ToString();
					eventGacha.OneTitleTextSingle.text = tempLimitGachaStatus.limitPGInfoList[0].gachaNumbers.ToString() + time;
					eventGacha.ElevenPointTextSingle.text = tempLimitGachaStatus.limitPGInfoList[1].currencyNumber.ToString();
					eventGacha.ElevenTitleTextSingle.text = tempLimitGachaStatus.limitPGInfoList[1].gachaNumbers.ToString() + time;
					break;
				default:
					break;
				}
			}
			// Opens the tab for the gacha type held in the shared update model. Any value outside
			// the three known types falls back to the normal tab.
			switch (tempGachaType) {
			case GachaTypeEnum.Normal:
				OnNormalTabButtonClick();
				break;
			case GachaTypeEnum.Premium:
				OnPremiumTabButtonClick();
				break;
			case GachaTypeEnum.Limit:
				OnEventTabButtonClick();
				break;
			default:
				OnNormalTabButtonClick();
				break;
			}
		}
		
		/// <summary>
		///      通常Gachaフリーガシャ状態CHECK
		/// </summary>
		public void setNormalButtonShow(){
			//フリーガシャ状態
			if (HomeManageSingleton.Instance().homeManageModel.profileInfo.freegachaFlag == 0) {
				// freegachaFlag 0 shows only the free button. Any other value hides it and shows
				// the single and multi paid buttons.
				ComponentUtils.SetActiveTransform(normalGacha.freeButton, true);
				ComponentUtils.SetActiveTransform(normalGacha.oneButton, false);
				ComponentUtils.SetActiveTransform(normalGacha.moreButton, false);
			} else {
				ComponentUtils.SetActiveTransform(normalGacha.freeButton, false);
				ComponentUtils.SetActiveTransform(normalGacha.oneButton, true);
				ComponentUtils.SetActiveTransform(normalGacha.moreButton, true);
			}
		}
		
		/// <summary>
		///      プレミアムGachaミニ四駆1回と10回を初めの抽選場合は抽選ボタンの初めに追加してオフにする
		/// </summary>
		public void setPremiumButtonShow(){
			//マシン1回抽選
			if (HomeManageSingleton.Instance().homeManageModel.profileInfo.firstMachineOnceGachaFlag == 0) {
				//1回ボタン
				ComponentUtils.SetActiveTransform(premiumGacha.carOneNormal, false);
				//初回抽選のメッセージ
				ComponentUtils.SetActiveTransform(premiumGacha.carOneFirst, true);
			} else {
				// A nonzero flag shows the normal button and hides the first-time one. Each of the
				// four draw kinds (machine and parts, single and multi) is switched by its own
				// profile flag.
				ComponentUtils.SetActiveTransform(premiumGacha.carOneNormal, true);
				ComponentUtils.SetActiveTransform(premiumGacha.carOneFirst, false);
			}
			//マシン10回抽選
			if (HomeManageSingleton.Instance().homeManageModel.profileInfo.firstMachineContinuityGachaFlag == 0) {
				//10回ボタン
				ComponentUtils.SetActiveTransform(premiumGacha.carElevenNormal, false);
				//初回抽選のメッセージ
				ComponentUtils.SetActiveTransform(premiumGacha.carElevenFirst, true);
			} else {
				// Machine multi-draw, normal state.
				ComponentUtils.SetActiveTransform(premiumGacha.carElevenNormal, true);
				ComponentUtils.SetActiveTransform(premiumGacha.carElevenFirst, false);
			}
			//パーツ1回抽選
			if (HomeManageSingleton.Instance().homeManageModel.profileInfo.firstPartsOnceGachaFlag == 0) {
				//1回ボタン
				ComponentUtils.SetActiveTransform(premiumGacha.partOneNormal, false);
				//初回抽選のメッセージ
				ComponentUtils.SetActiveTransform(premiumGacha.partOneFirst, true);
			} else {
				// Parts single-draw, normal state.
				ComponentUtils.SetActiveTransform(premiumGacha.partOneNormal, true);
				ComponentUtils.SetActiveTransform(premiumGacha.partOneFirst, false);
			}
			//パーツ10回抽選
			if (HomeManageSingleton.Instance().homeManageModel.profileInfo.firstPartsContinuityGachaFlag == 0) {
				//10回ボタン
				ComponentUtils.SetActiveTransform(premiumGacha.partElevenNormal, false);
				//初回抽選のメッセージ
				ComponentUtils.SetActiveTransform(premiumGacha.partElevenFirst, true);
			} else {
				// Parts multi-draw, normal state.
				ComponentUtils.SetActiveTransform(premiumGacha.partElevenNormal, true);
				ComponentUtils.SetActiveTransform(premiumGacha.partElevenFirst, false);
			}
		}

		/// <summary>
		/// Registers the two callbacks, attaches the current thread to the Java VM on Android so
		/// JNI calls can run from it, then initializes MetapsPluginAndroid and opens its offer
		/// wall.
		/// </summary>
		public void OnMetapsStart()
		{
			MetapsPluginAndroid.retrievePoints += this.MetapsRetrivePoints;
			MetapsPluginAndroid.finalizeOfferOnError += this.MetapsFinalizeOfferOnError;
			if (RuntimePlatform.Android == Application.platform)
			{
				// Needed only on Android; on other platforms this step is skipped.
				AndroidJNI.AttachCurrentThread();
			}
			Debug.Log("MetapsPluginAndroid initialization");
			MetapsPluginAndroid.Initialize("YOUR_METAPS_APP_ID", true, MetapsPluginAndroid.SdkModeTest());
			// Launches the offer wall with both arguments null.
			MetapsPluginAndroid.LaunchOfferWall(null, null);
		}
		/// <summary>
		/// Only logs the points and the offer's app name; no balance is changed here.
		/// </summary>
		public void MetapsRetrivePoints(int points, MetapsPluginAndroid.Offer offer)
		{
			Debug.Log("Points retrieved " + points + " from " + offer.AppName);
		}
		/// <summary>
		/// Only logs the failing offer's app name.
		/// </summary>
		public void MetapsFinalizeOfferOnError(MetapsPluginAndroid.Offer offer)
		{
			Debug.Log("Error with " + offer.AppName);
		}
		/// <summary>
		///      通常ガシャボタンをクリックする。
		/// </summary>
		public void OnNormalTabButtonClick()
		{
			// Starts as true. It is cleared only when this call finds the limited gacha over while
			// its tab is still shown, because the ended dialog's callback opens the page in that
			// case.
			bool goWebView = true;
			Debug.Log ("OnNormalTabButtonClick");
			//WEBクローズ
			MonoSingleton<UniWebUtils>.Instance.CloseWebView();
			// Looks up the voice object by name on each call. The tap sound plays only while its
			// AudioSource is silent, so the two do not sound together.
			GameObject gameObject = GameObject.Find("Voice_Manager");

			if (!gameObject.GetComponent<AudioSource>().isPlaying)
			{
				dispatcher.Dispatch("PlaySE" , "SE047");
			}

			// Exactly one of the three select canvases is left active.
			ComponentUtils.SetActiveTransform(RootBaseModel.NormalGachaSelectCanvas, true);
			ComponentUtils.SetActiveTransform(RootBaseModel.PremiumGachaSelectCanvas, false);
			ComponentUtils.SetActiveTransform(RootBaseModel.EventGachaSelectCanvas, false);
			//ラビリットガシャステータス=-1アイコンのボタンを非表示
			if (HomeView.GachaHomeTimeCalculate()) {
					// While the limited gacha is open, the event tab button is shown on both the
					// normal and premium pages.
					ComponentUtils.SetActiveTransform(normalGacha.eventTabButton, true);
					ComponentUtils.SetActiveTransform(premiumGacha.eventTabButton, true);
				
			}else if (normalGacha.eventTabButton.gameObject.activeSelf) {
				// The normal page's event tab still being active marks the first visit after the
				// limit ended. Later visits find it hidden and skip this block.
				goWebView = false;
				if (!isLimtgachaFinish) {
					//メッセージを表示
					NavigationDialogUtils.OpenCustomMessageBox (CustomDialogUtils.ButtonType.one, string.Empty,LabelUtils.GetLabel ("Gacha_00000025"), new Action(OpenNormalGachaWeb));
				}
				// Hiding both tabs here is what makes later visits skip the ended dialog.
				ComponentUtils.SetActiveTransform(normalGacha.eventTabButton, false);
				ComponentUtils.SetActiveTransform(premiumGacha.eventTabButton, false);
			}
			//チュートリアルへ繋げる
			TutorialModelView.TutorialView("nomalGachaView");
			// The page opens only when no tutorial popup is up.
			gachaTutorialFlag = TutorialModelView.pupUpWondow;
			if (!gachaTutorialFlag) {
				// チュートリアルへ繋げるの以外でWEBを開く
				if (goWebView||isLimtgachaFinish) {
					// Opens either when the limit block did not run, or when isLimtgachaFinish is
					// set. In that second case the dialog was skipped, so nothing else would open
					// the page.
					MonoSingleton<UniWebUtils>.Instance.OpenWebViewAtRect("http://static.example/Live/Android/html/gacha/normal_gacha_informations.html", RootBaseModel.NormalGachaWebView);
				}
			}
		}
		
		/// <summary>
		/// Callback for the ended dialog raised from the normal tab; it opens the normal gacha
		/// page.
		/// </summary>
		public void OpenNormalGachaWeb(){
			MonoSingleton<UniWebUtils>.Instance.OpenWebViewAtRect("http://static.example/Live/Android/html/gacha/normal_gacha_informations.html", RootBaseModel.NormalGachaWebView);
		}
		/// <summary>
		///      プレミアムガシャボタンをクリックする。
		/// </summary>
		public void OnPremiumTabButtonClick()
		{
			// Works the same way as in the normal tab: it is cleared when the ended dialog takes
			// over opening the page.
			bool goWebView = true;
			Debug.Log ("OnPremiumTabButtonClick");
			//WEBクローズ
			MonoSingleton<UniWebUtils>.Instance.CloseWebView();
			
			// Same voice check as the normal tab, so the tap sound does not overlap a voice line.
			GameObject gameObject = GameObject.Find("Voice_Manager");
			
            if (!gameObject.GetComponent<AudioSource>().isPlaying)
            {
                dispatcher.Dispatch("PlaySE", "SE047");
			}
			
			// Only the premium select canvas stays active.
			ComponentUtils.SetActiveTransform(RootBaseModel.NormalGachaSelectCanvas, false);
			ComponentUtils.SetActiveTransform(RootBaseModel.PremiumGachaSelectCanvas, true);
			ComponentUtils.SetActiveTransform(RootBaseModel.EventGachaSelectCanvas, false);
			//チュートリアル見たかのチェック
			gachaTutorialFlag = TutorialModelView.pupUpWondow;
			//ラビリットガシャステータス=-1アイコンのボタンを非表示
			if (HomeView.GachaHomeTimeCalculate()) {
				// Unlike the normal tab, the event tabs are shown only when no tutorial popup is
				// up. Here the flag is read before TutorialView runs.
				if (!gachaTutorialFlag) {
					ComponentUtils.SetActiveTransform(normalGacha.eventTabButton, true);
					ComponentUtils.SetActiveTransform(premiumGacha.eventTabButton, true);
				} 
			} else if (premiumGacha.eventTabButton.gameObject.activeSelf) {
				goWebView = false;
				// Shows the ended dialog whatever the value of isLimtgachaFinish, with
				// OpenPremiumGachaWeb as its callback.
				NavigationDialogUtils.OpenCustomMessageBox (CustomDialogUtils.ButtonType.one, string.Empty,LabelUtils.GetLabel ("Gacha_00000025"), new Action(OpenPremiumGachaWeb));
				// Hiding both tabs keeps later visits from raising the dialog again.
				ComponentUtils.SetActiveTransform(premiumGacha.eventTabButton, false);
				ComponentUtils.SetActiveTransform(normalGacha.eventTabButton, false);
			}
			//チュートリアル見たかのチェック
			//チュートリアルへ繋げるの以外でWEBを開く
			if (!gachaTutorialFlag && goWebView) {
				// The first-time buttons are refreshed only on this path. When a tutorial popup is
				// up or the ended dialog ran, TutorialView("GachaView") runs instead and the
				// premium buttons keep their previous state.
				MonoSingleton<UniWebUtils>.Instance.OpenWebViewAtRect("http://static.example/Live/Android/html/gacha/premium_gacha_informations.html", RootBaseModel.PremiumGachaWebView);
				//まず全部ボタンがオフになる、その後初回かどうかのチェック
				setPremiumButtonShow();
			} else {
				//チュートリアルへ繋げる
				TutorialModelView.TutorialView("GachaView");
			}
		}
		
		/// <summary>
		/// Callback for the ended dialog raised from the premium tab; it opens the premium page.
		/// </summary>
		public void OpenPremiumGachaWeb(){
			MonoSingleton<UniWebUtils>.Instance.OpenWebViewAtRect("http://static.example/Live/Android/html/gacha/premium_gacha_informations.html", RootBaseModel.PremiumGachaWebView);
		}
		/// <summary>
		///      ラビリットガシャボタンをクリックする。
		/// </summary>
		public void OnEventTabButtonClick()
		{
			//リミット抽選が終わったかのチェック
			if (HomeView.GachaHomeTimeCalculate()) {
				//ガシャ時間までにマシン1回ボタンを押したらoldリスナが残った状態で、新たに新しいリスナをAddListner
				eventGacha.mopOneButton.onClick.RemoveAllListeners();
				// The multi-draw button is cleared too, because statuses 1 and 2 bind both shared
				// buttons again on each visit.
				eventGacha.mopElevenButton.onClick.RemoveAllListeners();
				Debug.Log ("OnEventTabButtonClick");
				//WEBクローズ
				MonoSingleton<UniWebUtils>.Instance.CloseWebView();
				// Same voice check as the other tabs before the tap sound.
				GameObject gameObject = GameObject.Find("Voice_Manager");

				if (!gameObject.GetComponent<AudioSource>().isPlaying)
				{
                    dispatcher.Dispatch("PlaySE", "SE047");
				}

				// Only the event select canvas stays active.
				ComponentUtils.SetActiveTransform(RootBaseModel.NormalGachaSelectCanvas, false);
				ComponentUtils.SetActiveTransform(RootBaseModel.PremiumGachaSelectCanvas, false);
				ComponentUtils.SetActiveTransform(RootBaseModel.EventGachaSelectCanvas, true);
				
				//ラビリットガシャ申請ボタン
				ComponentUtils.SetActiveTransform(normalGacha.eventTabButton, true);
				// Both event tab buttons are shown again while the limited gacha is open.
				ComponentUtils.SetActiveTransform(premiumGacha.eventTabButton, true);
				//ラビリットガシャのステータス情報
				int limitGachaStatus = HomeManageSingleton.Instance().homeManageModel.gachaModel.limitGachaInfo.limitGachaStatus;
				// Status 0 and any unknown value show the combined machine-and-parts layout.
				// Statuses 1 and 2 show the single layout, whose two shared buttons are bound
				// here.
				switch (limitGachaStatus)
				{
				case 0:
					//マシンとパーツ
					ComponentUtils.SetActiveTransform(eventGacha.MachineAndParts, true);
					ComponentUtils.SetActiveTransform(eventGacha.MachineOrParts, false);
					// The combined layout uses its own fixed buttons, so nothing is bound here.
					MonoSingleton<UniWebUtils>.Instance.OpenWebViewAtRect("http://static.example/Live/Android/html/gacha/limited_gacha_informations.html", RootBaseModel.EventGachaWebView);
					break;
				case 1:
					//マシン
					ComponentUtils.SetActiveTransform(eventGacha.MachineAndParts, false);
					ComponentUtils.SetActiveTransform(eventGacha.MachineOrParts, true);
					// AddListener adds to any listeners already present, which is why both buttons
					// were cleared at the top. Here the shared buttons start machine draws.
					eventGacha.mopOneButton.onClick.AddListener(() => { OnClickLimitMachineOneGacha(); });
					eventGacha.mopElevenButton.onClick.AddListener(() => { OnClickLimitMachineElevenGacha(); });
					MonoSingleton<UniWebUtils>.Instance.OpenWebViewAtRect("http://static.example/Live/Android/html/gacha/limited_gacha_informations.html", RootBaseModel.EventGachaWebView);
					break;
				case 2:
					//パーツ
					ComponentUtils.SetActiveTransform(eventGacha.MachineAndParts, false);
					ComponentUtils.SetActiveTransform(eventGacha.MachineOrParts, true);
					// The same shared buttons are bound to parts draws for status 2.
					eventGacha.mopOneButton.onClick.AddListener(() => { OnClickLimitPartsOneGacha(); });
					eventGacha.mopElevenButton.onClick.AddListener(() => { OnClickLimitPartsElevenGacha(); });
					MonoSingleton<UniWebUtils>.Instance.OpenWebViewAtRect("http://static.example/Live/Android/html/gacha/limited_gacha_informations.html", RootBaseModel.EventGachaWebView);
					break;
				default:
					//マシンとパーツ
					ComponentUtils.SetActiveTransform(eventGacha.MachineAndParts, true);
					ComponentUtils.SetActiveTransform(eventGacha.MachineOrParts, false);
					// Unknown statuses are treated like status 0.
					MonoSingleton<UniWebUtils>.Instance.OpenWebViewAtRect("http://static.example/Live/Android/html/gacha/limited_gacha_informations.html", RootBaseModel.EventGachaWebView);
					break;
				}
			}else{
				// When the limit has ended, the tab does not open.
				MonoSingleton<UniWebUtils>.Instance.CloseWebView();
				// The dialog's button returns to the normal tab. The tab buttons are hidden just
				// below, so when the player closes the dialog OnNormalTabButtonClick skips its own
				// ended dialog and opens the normal page.
				NavigationDialogUtils.OpenCustomMessageBox(CustomDialogUtils.ButtonType.one,string.Empty,LabelUtils.GetLabel("Gacha_00000025"),new Action(OnNormalTabButtonClick));
			
				ComponentUtils.SetActiveTransform(RootBaseModel.EventGachaSelectCanvas, false);
				ComponentUtils.SetActiveTransform(premiumGacha.eventTabButton, false);
				// Hides the event tab on both pages.
				ComponentUtils.SetActiveTransform(normalGacha.eventTabButton, false);
			}
		}
		
		/// <summary>
		/// リミットのガシャステータスに対して、ウエブを開く
		/// </summary>
		/// <param name="limitGachaStatus">0:ボタンを表示しない,1:マシンのみ出可能,2:パーツのみ可能</param>
		public static void LimitGachaStatus(int limitGachaStatus)
		{
			// Every branch, default included, opens the same limited-gacha page into the event web
			// view rect, so the status value does not change the outcome.
			switch (limitGachaStatus) {
			case 0:
				MonoSingleton<UniWebUtils>.Instance.OpenWebViewAtRect("http://static.example/Live/Android/html/gacha/limited_gacha_informations.html", RootBaseModel.EventGachaWebView);
				break;
			case 1:
				MonoSingleton<UniWebUtils>.Instance.OpenWebViewAtRect("http://static.example/Live/Android/html/gacha/limited_gacha_informations.html", RootBaseModel.EventGachaWebView);
				break;
			case 2:
				MonoSingleton<UniWebUtils>.Instance.OpenWebViewAtRect("http://static.example/Live/Android/html/gacha/limited_gacha_informations.html", RootBaseModel.EventGachaWebView);
				break;
			default:
				MonoSingleton<UniWebUtils>.Instance.OpenWebViewAtRect("http://static.example/Live/Android/html/gacha/limited_gacha_informations.html", RootBaseModel.EventGachaWebView);
				break;
			}
		}
        /// <summary>
        /// Dispatches PlaySE with sound id SE050.
        /// </summary>
        public void OnRouletteAnimeSe(){
            dispatcher.Dispatch("PlaySE", "SE050");
		}

		/// <summary>
		/// Dispatches PlaySE with sound id SE051.
		/// </summary>
		public void OnItemOpenAnimeSe(){
            dispatcher.Dispatch("PlaySE", "SE051");
		}

		/// <summary>
		/// Dispatches PlaySE with sound id SE052.
		/// </summary>
		public void OnStarOpenAnimeSe(){
            dispatcher.Dispatch("PlaySE", "SE052");
		}
        #endregion
	}
}
