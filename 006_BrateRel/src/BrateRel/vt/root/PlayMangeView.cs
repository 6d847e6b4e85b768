/*
 * Ends a run in two stages. setPlayCarStop stores the record and dispatches the update-stop event
 * at once. After a two-second delay, EndView builds a PlayResultModel from that record, scaling
 * score and medals by passive skills, and dispatches it as the play result. unInit clears the
 * stored record's item collection and tolerates being called before any record was set.
 */
using System;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root {
	/// <summary>
	/// クラス：プレイマネージビュー
	/// </summary>
	public class PlayMangeView : EventView {
		public RecordParam recParam;
		public PlayResultModel playResult { get; set;}
		/// <summary>
		/// コンストラクター
		/// </summary>
		public PlayMangeView() {
		}
		/// <summary>
		/// 関数：設定
		/// </summary>
		public void setPlayCarStop(RecordParam Param) {
			recParam = Param;
			dispatcher.Dispatch(PlayEvent.UpdateStop);
			// Invoke looks the method up by name, so renaming EndView breaks this silently.
			// EndView runs two seconds after game over has been dispatched.
			Invoke("EndView", 2f);
		}
		/// <summary>
		/// スキル計算により、プレイ結果に関数
		/// </summary>
		private void EndView() {
			playResult = new PlayResultModel();
			// Score and medals go through the passive-skill calculation before being stored as
			// ints. If that calculation returns a floating-point value, Convert.ToInt32 rounds it
			// to the nearest integer rather than truncating.
			playResult.playScore = Convert.ToInt32(PlayManageSingleton.Instance().passiveSkillView.SkillCalculation(PassiveSkillType.GetScoreUpPassiveSkill, recParam.playScore));
			playResult.medal = Convert.ToInt32(PlayManageSingleton.Instance().passiveSkillView.SkillCalculation(PassiveSkillType.GetGoldUpPassiveSkill, recParam.medal));
			playResult.mileage = recParam.mileage;
			playResult.trickCount = 0;
			playResult.runEnd = recParam.endFlag;
			playResult.totalTime = recParam.totalTime;
			playResult.acquisitionItem = recParam.acquisitionItem;
			playResult.batteryNum = recParam.batteryNum;
			// One is subtracted from the manager's bonus count, so a MainBonusNum of 3 is stored
			// as 2.
			playResult.bonusNum = EasyHillManager.Instance().MainBonusNum - 1;
			playResult.jumpMaxMileage = recParam.jumpMaxMileage;
			playResult.niceLandingNum = recParam.niceLandingNum;
			playResult.runMaxSpeed = recParam.runMaxSpeed;
			playResult.bonusScore = recParam.bountScore;
			// The singleton gets recParam's item collection as it stands here. unInit later calls
			// Clear on recParam.acquisitionItem.
			PlayManageSingleton.Instance().acquisitionItem = recParam.acquisitionItem;
			dispatcher.Dispatch(PlayEvent.PlayResult, playResult);
		}
		/// <summary>
		/// 関数：消込を初期化
		/// </summary>
		public void unInit() {
			// recParam stays null if setPlayCarStop never ran, for example when the view is
			// removed mid-run.
			if (recParam != null) {
				recParam.acquisitionItem.Clear();
			}
		}
	}
}
