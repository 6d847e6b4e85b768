	// コーナーTap条件

namespace BrateRel.vt.root
{
	public class CornerConst
	{
		/// <summary>
		/// Distance thresholds grow by 5, from perfect 10 to bad 25, and miss starts at 26, one
		/// past bad.
		/// </summary>
		public const int constPerfectDis = 10;
		public const int constGreatDis = 15;
		public const int constGoodDis = 20;
		public const int constBadDis = 25;
		public const int constMissDis = 26;

		public const int constMaxTouchDis = 40;
		public const int constMaxWaringDis = 200;

		/// <summary>
		/// Hold scores fall from 10 to 5 to 3, and bad and miss are negative.
		/// </summary>
		public const int HoldPerfectScore = 10;
		public const int HoldGreatScore= 5;
		public const int HoldGoodScore= 3;
		public const int HoldBadScore= -1;
		public const int HoldMissScore= -3;

		public const int PerfectScore = 20;
		/// <summary>
		/// A great result adds nothing.
		/// </summary>
		public const int GreatScore = 0;

		public const int perfectPlayScore = 1000;

        /// <summary>
        /// Entry distances shrink from far 500 to middle 300 to near 100.
        /// </summary>
        public const float farEntryDis = 500;
        public const float middleEntryDis = 300;
        public const float nearEntryDis = 100;
        public const float startCornerDis = 2;
        public const float constDis = 30;
	}
}
