using System.Collections.Generic;
using UnityEngine;

namespace BrateRel.vt.root {
	/// <summary>
	/// The corner taps of the race HUD. Each curve of the course is a corner with a mark where the
	/// turn begins and one where it ends; the player taps the corner button near each mark and the
	/// distance from the car to the mark judges the tap (CornerConst tiers: perfect 10, great 15,
	/// good 20, bad 25, miss beyond; no tap further than 40 before the mark counts). Each tap
	/// scores its hold score; two perfect taps add the perfect score and a corner boost.
	/// </summary>
	public class UICornerView : UIAnimaSound {
		public List<CornerModel> cornerList = new List<CornerModel>();
		public int cornerIndex;
		public int cornerScore;

		/// <summary>
		/// True from the first tap of a corner to its end tap (or its miss).
		/// </summary>
		private bool inCorner;

		/// <summary>
		/// The goal position the main car (or the NPC) has to reach; 0 without a goal.
		/// </summary>
		public int goalPosX;

		/// <summary>
		/// The judgement of a tap at touchPosX for a mark at markPosX.
		/// </summary>
		private static CornerResult JudgeCorner(float touchPosX, float markPosX) {
			float distance = Mathf.Abs(touchPosX - markPosX);
			if (distance <= CornerConst.constPerfectDis) {
				return CornerResult.PERFECT;
			}
			if (distance <= CornerConst.constGreatDis) {
				return CornerResult.GREAT;
			}
			if (distance <= CornerConst.constGoodDis) {
				return CornerResult.GOOD;
			}
			if (distance <= CornerConst.constBadDis) {
				return CornerResult.BAD;
			}
			return CornerResult.MISS;
		}

		/// <summary>
		/// The hold score of a judgement.
		/// </summary>
		private static int HoldScore(CornerResult result) {
			switch (result) {
				case CornerResult.PERFECT:
					return CornerConst.HoldPerfectScore;
				case CornerResult.GREAT:
					return CornerConst.HoldGreatScore;
				case CornerResult.GOOD:
					return CornerConst.HoldGoodScore;
				case CornerResult.BAD:
					return CornerConst.HoldBadScore;
				default:
					return CornerConst.HoldMissScore;
			}
		}

		/// <summary>
		/// One corner per curve of the course: the turn runs from the curve's x for the corner
		/// road's tenth.
		/// </summary>
		public void startCornerCheck() {
			cornerList.Clear();
			cornerIndex = 0;
			cornerScore = 0;
			inCorner = false;
			List<int> curves = PlayManageSingleton.Instance().playManageModel.mapInfoObject.curveList;
			if (curves == null) {
				return;
			}
			foreach (int curve in curves) {
				float end = curve + CarConst.ConerRoadLength / 10f;
				cornerList.Add(new CornerModel(curve, end, curve - CornerConst.constMaxTouchDis, end + CornerConst.constMaxTouchDis));
			}
		}

		public void startGoalNPCCheck() {
			goalPosX = PlayManageSingleton.Instance().playManageModel.mapInfoObject.goalMileage;
		}

		/// <summary>
		/// The player taps the corner button: the first tap judges the turn's begin mark, the
		/// second its end mark. A tap before a corner's touch window does nothing.
		/// </summary>
		public void OnCorneringTouch() {
			CornerModel corner = CurrentCorner();
			if (corner == null || carMainView == null) {
				return;
			}
			float x = carMainView.transform.position.x;
			if (!inCorner) {
				if (x < corner.touchBeginPosX) {
					return;
				}
				corner.cornerBeginResult = JudgeCorner(x, corner.markBeginPosX);
				corner.touchBeginScore = HoldScore(corner.cornerBeginResult);
				inCorner = true;
				ShowTapResult(corner.cornerBeginResult);
				OnItemChangeScorePoint(corner.touchBeginScore);
				cornerScore += corner.touchBeginScore;
				return;
			}
			corner.cornerEndResult = JudgeCorner(x, corner.markEndPosX);
			corner.touchEndScore = HoldScore(corner.cornerEndResult);
			ShowTapResult(corner.cornerEndResult);
			OnItemChangeScorePoint(corner.touchEndScore);
			cornerScore += corner.touchEndScore;
			if (corner.cornerBeginResult == CornerResult.PERFECT && corner.cornerEndResult == CornerResult.PERFECT) {
				OnItemChangeScorePoint(CornerConst.PerfectScore);
				cornerScore += CornerConst.PerfectScore;
				if (carMainView.carSpeedUp == CarRunUp.Nothing) {
					carMainView.cornerBoost.SpeedCornerStart();
					carMainView.speedBoostInfo.geugeCurrentValue = 1f;
				}
			}
			CorneringTouchEnd();
		}

		/// <summary>
		/// Every update: the signal shows while the car nears the next corner; a corner the car
		/// has passed by more than the touch window without its taps is missed.
		/// </summary>
		public void OnCorneringUPdateSelect() {
			CornerModel corner = CurrentCorner();
			if (corner == null || carMainView == null) {
				return;
			}
			float x = carMainView.transform.position.x;
			bool near = x >= corner.markBeginPosX - CornerConst.constMaxWaringDis && x <= corner.touchEndPosX;
			if (uiConfiguration.corneringSignalImage != null && uiConfiguration.corneringSignalImage.gameObject.activeSelf != near) {
				uiConfiguration.corneringSignalImage.SetActiveTransform(near);
			}
			if (x > corner.touchEndPosX) {
				if (!inCorner) {
					OnItemChangeScorePoint(corner.touchBeginScore);
					cornerScore += corner.touchBeginScore;
				}
				OnItemChangeScorePoint(corner.touchEndScore);
				cornerScore += corner.touchEndScore;
				CorneringTouchEnd();
			}
		}

		/// <summary>
		/// The corner's taps are over: the next corner comes.
		/// </summary>
		public void CorneringTouchEnd() {
			inCorner = false;
			cornerIndex++;
		}

		/// <summary>
		/// The cornering animation has ended: the signal goes away.
		/// </summary>
		public void CorneringAnimationEnd() {
			if (uiConfiguration.corneringSignalImage != null) {
				uiConfiguration.corneringSignalImage.SetActiveTransform(false);
			}
		}

		/// <summary>
		/// Adds points to the race score and shows it.
		/// </summary>
		public void OnItemChangeScorePoint(int point) {
			recordParam.playScore += point;
			uiConfiguration.scoreText.text = recordParam.playScore.ToString();
		}

		private CornerModel CurrentCorner() {
			return cornerIndex < cornerList.Count ? cornerList[cornerIndex] : null;
		}

		private void ShowTapResult(CornerResult result) {
			if (TapResultRight != null) {
				TapResultRight.SetInteger("Result", (int)result);
			}
			PlaySECatcher(result == CornerResult.MISS ? "SE010" : "SE009");
		}
	}
}
