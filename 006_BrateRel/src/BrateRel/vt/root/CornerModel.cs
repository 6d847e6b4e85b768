/*
 * Holds one corner's marked and touched begin and end X positions, plus a score and result for
 * each end. The constructor stores the positions and starts both ends as a miss with
 * HoldMissScore, -3. An end that is never judged therefore counts as a miss.
 */
using UnityEngine;

namespace BrateRel.vt.root
{
	public class CornerModel
	{
		public float markBeginPosX;
		public float markEndPosX;

		public float touchBeginPosX;
		public float touchEndPosX;

		public int touchBeginScore;
		public int touchEndScore;

		public CornerResult cornerBeginResult;
		public CornerResult cornerEndResult;

		public CornerModel(float markBegin, float markEnd, float touchBegin, float touchEnd)
		{
			this.markBeginPosX = markBegin;
			this.markEndPosX = markEnd;
			this.touchBeginPosX = touchBegin;
			this.touchEndPosX = touchEnd;

			this.touchBeginScore = CornerConst.HoldMissScore;
			this.touchEndScore = CornerConst.HoldMissScore;
			this.cornerBeginResult = CornerResult.MISS;
			this.cornerEndResult = CornerResult.MISS;
		}
	}
}
