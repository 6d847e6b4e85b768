/*
 * Integer part-skill parameters, grouped as obstacle, gauge and battery, boost and skill, and
 * corner values. All start at zero and carry no logic.
 */
namespace BrateRel.vt.root
{
	public class PartSkillPara
	{
		public int ObstacleRock;
		public int ObstacleMine;
		public int ObstacleWind;
		public int ObstaclePlanktonic;
		public int ObstacleMad;

		public int niceGauge;
		public int redGauge;
		public int yellowBattery;
		public int redOutside;

		public int niceBoostTime;
		public int batteryCost;
		public int skillTimeAdd;
		public int skillGuageAdd;
		public int batteryReturn;

		public int cornerSuper;
		public int cornerBoostTime;
		public int cornerTouchScore;

		public int cornerDefense;
	}
}
