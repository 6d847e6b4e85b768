/*
 * Judgement distance thresholds for four corner patterns. All four use the same values, perfect
 * 15, great 30, good 35 and bad 40, with miss at 41, one past bad. These are wider than
 * CornerConst's defaults of 10 to 25. Every member is const, and the constructor does nothing.
 */
namespace BrateRel.vt.root
{
	public class CornerDistancePattern
	{
		public const int UcurvePerfectDis = 15;
		public const int UcurveGreatDis = 30;
		public const int UcurveGoodDis = 35;
		public const int UcurveBadDis = 40;
		public const int UcurveMissDis = 41;

		public const int ClossPerfectDis = 15;
		public const int ClossGreatDis = 30;
		public const int ClossGoodDis = 35;
		public const int ClossBadDis = 40;
		public const int ClossMissDis = 41;

		public const int RollPerfectDis = 15;
		public const int RollGreatDis = 30;
		public const int RollGoodDis = 35;
		public const int RollBadDis = 40;
		public const int RollMissDis = 41;

		public const int BankPerfectDis = 15;
		public const int BankGreatDis = 30;
		public const int BankGoodDis = 35;
		public const int BankBadDis = 40;
		public const int BankMissDis = 41;

		public CornerDistancePattern ()
		{
		}
	}
}
