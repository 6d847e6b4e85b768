/*
 * Tracks a car's progress along the map: each CheckMapDifficulty call compares the car's farthest
 * X against the goal, the next bonus point, the next curve and the current distance entry. It
 * raises one-shot flags on PlayManageSingleton and advances the level. SetJumpHight and
 * SetJumpMaxMileage work as a pair that measures a jump and keeps the longest one in the UI's
 * record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BrateRel.vt.root {
    public class GameDifficulty {
        private CarMainView carView;
        private UIView uiContextView;
        private Distance nowDistance;
        /// <summary>
        /// Curve X positions are read as ascending: the first is the initial target, the last is
        /// the final real curve, and SendNextCurvePosx scans for the first entry beyond the car.
        /// </summary>
        private List<int> curveList;

        public int mNowLevel = 1;

        public int maxGameLevel = 1;

        /// <summary>
        /// Tolerance for every proximity check in CheckMapDifficulty: a target counts as reached
        /// when the car is within 100 units of it on either side.
        /// </summary>
        private int BufferMileage = 100;
        [HideInInspector]
        public int maxGoalPosx = 0; //ゴールのポジション
        public bool CurveValid = false; //カーブの有効かどうか
        public int nextCurvePosx = 0; //一つ次のカーブのポイント
        public int maxCurvePosx = 0; //マイカーの最後のカーブのポイント

        /// <summary>
        /// Zero means no jump is in progress; SetJumpHight fills it and SetJumpMaxMileage clears
        /// it.
        /// </summary>
        private float carJumpStartPositionX;

        public GameDifficulty(CarMainView _carView) {
            carView = _carView;
            // mNowLevel is already 1 from its initializer here, so this picks the entry whose
            // terrain_id is "1"; nowDistance stays null if none matches.
            var terrainList = PlayManageSingleton.Instance ().playManageModel.mapInfoObject.distance.Where(distance => distance.terrain_id.Equals(mNowLevel.ToString()));
            nowDistance = terrainList.FirstOrDefault();
            mNowLevel = 1;
            // The last distance entry is never advanced past, so the level cap equals
            // the entry count.
            maxGameLevel = PlayManageSingleton.Instance().playManageModel.mapInfoObject.distance.Count;
            maxGoalPosx = PlayManageSingleton.Instance().playManageModel.mapInfoObject.goalMileage;
            curveList = PlayManageSingleton.Instance().playManageModel.mapInfoObject.curveList;
            if (curveList.Count > 0) {
                CurveValid = true;
                nextCurvePosx = curveList[0];
                maxCurvePosx = curveList[curveList.Count - 1];
            } else {
                CurveValid = false;
            }
            // Only the main car gets a UI reference; for other cars uiContextView is left
            // unassigned.
            if (carView.isMainCarFlag) {
                uiContextView = GameObject.Find ("UIContextRoot/UIView").GetComponent<UIView> ();
            }
        }

        public void CheckMapDifficulty() {
            //map難易度計算
            //ゴールのポジションに達した場合、MAPプレイ終了
            //距離のコントロールを通じて、カーブのコントロール、ターン一つ目、ターン二つ目
            
            var nextNPCCarNextBonusX = 0f;
            if (PlayManageSingleton.Instance().playModelType == PlayModelType.EventNPC) {
                // In EventNPC play the bonus target is whichever of the main car's and the NPC
                // car's next bonus X is farther.
                nextNPCCarNextBonusX = (EasyHillManager.Instance().nextMainCarNextBonusX > EasyHillManager.Instance().nextNpcCarNextBonusX) ? EasyHillManager.Instance().nextMainCarNextBonusX : EasyHillManager.Instance().nextNpcCarNextBonusX;

            } else {
                nextNPCCarNextBonusX = EasyHillManager.Instance().nextMainCarNextBonusX;
            }
            var mapMaxPosX = carView.getTotalMapMaxPosX();
            // These three flags are only ever set to true here. Example: with the goal at 5000 and
            // the car at 4920, the gap of 80 is within 100, so goalIn is set if playGoalMap is
            // true.
            if (!PlayManageSingleton.Instance().goalIn) {
                if (Mathf.Abs(maxGoalPosx - mapMaxPosX) <= BufferMileage && PlayManageSingleton.Instance().playGoalMap) {
                    PlayManageSingleton.Instance ().goalIn = true;
                }
            }
            if (!PlayManageSingleton.Instance ().levelUp) {
                if (Mathf.Abs (nextNPCCarNextBonusX - mapMaxPosX) <= BufferMileage) {
                    PlayManageSingleton.Instance ().levelUp = true;
                }
            }
            if (!PlayManageSingleton.Instance ().curveIn) {
                if (Mathf.Abs (nextCurvePosx - mapMaxPosX) <= BufferMileage) {
                    PlayManageSingleton.Instance ().curveIn = true;
                }
            }
            // Advances one level per call: with terrain_id "2" at mileage 3000, reaching X 3000
            // sets level 3 and loads entry "3" as the next threshold.
            if (mNowLevel < maxGameLevel && mapMaxPosX >= nowDistance.mileage) {
                mNowLevel = int.Parse (nowDistance.terrain_id) + 1;
                nowDistance = PlayManageSingleton.Instance ().playManageModel.mapInfoObject.distance.FirstOrDefault (x => {
                    return x.terrain_id == mNowLevel.ToString ();
                });
                PlayManageSingleton.Instance ().Level = mNowLevel;
            }
            if (CurveValid && mapMaxPosX > nextCurvePosx) {
                SendNextCurvePosx (mapMaxPosX);
            }
        }

        /// <summary>
        /// While real curves remain, picks the first curve past the car; for example, the list 500,
        /// 1200, 2000 at X 1300 gives 2000. Past the last curve it extrapolates by the last gap:
        /// 2000 + 800 = 2800, then 3600. With a single curve the target stays put.
        /// </summary>
        public void SendNextCurvePosx(int mapMaxPosX) {
            if (maxCurvePosx > mapMaxPosX) {
                for (var i = 0; i < curveList.Count; i++) {
                    if (mapMaxPosX < curveList[i]) {
                        nextCurvePosx = curveList[i];
                        break;
                    }
                }
            } else if (curveList.Count > 1) {
                nextCurvePosx = nextCurvePosx + Mathf.Abs (curveList [curveList.Count - 1] - curveList [curveList.Count - 2]);
            }
        }

        public void SetJumpHight(float carPositionX) {
            if (carJumpStartPositionX == 0f) {
                carJumpStartPositionX = carPositionX;
            }
        }

        public void SetJumpMaxMileage(float carPositionX) {
            if (carJumpStartPositionX != 0f) {
                // The X difference is stored at a tenth: a start of 200 and a landing at 1450 give
                // 125, which is kept only if it beats the record.
                float height = carPositionX - carJumpStartPositionX;              
                if (height / 10f > uiContextView.recordParam.jumpMaxMileage) {
                    uiContextView.recordParam.jumpMaxMileage = height/10f ;
                }
                carJumpStartPositionX = 0f;
            }
        }
    }
}
