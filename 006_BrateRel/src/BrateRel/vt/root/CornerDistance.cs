/*
 * Settable per-instance copy of CornerConst's five distance thresholds, with the same starting
 * values.
 */
namespace BrateRel.vt.root
{
	public class CornerDistance
	{
		public int constPerfectDis = 10;
		public int constGreatDis = 15;
		public int constGoodDis = 20;
		public int constBadDis = 25;
		public int constMissDis = 26;
	}
}
