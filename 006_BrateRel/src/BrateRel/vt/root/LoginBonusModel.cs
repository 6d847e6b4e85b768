/*
 * Login bonus data: day lists for the first seven days, a weekly loop and a campaign, each entry a
 * CommonBonus, plus two SpecialBonus slots.
 */
using System.Collections.Generic;


namespace BrateRel.vt.root
{
    public class LoginBonusModel
    {
        public List<CommonBonus> firstSevenDayBonusList { get; set; }
        public List<CommonBonus> loopWeekBonusList { get; set; }
        public SpecialBonus sevenDayBonus { get; set; }
        public SpecialBonus irregularBonus { get; set; }

        public List<CommonBonus> campaignLoginBonusList { get; set; }

        /// <summary>
        /// Expects all three lists to have been assigned, since it clears them without null checks;
        /// sevenDayBonus and irregularBonus are left untouched.
        /// </summary>
        public void Reset()
        {
            firstSevenDayBonusList.Clear();
            loopWeekBonusList.Clear();
            campaignLoginBonusList.Clear();
        }
    }

	public class CommonBonus
	{
		public string itemId = string.Empty;
		public string itemName = string.Empty;
		public int day;
		public int itemType;
		public int special;
		public int partType;
		public int number;
		public int getFlag;
	}

	public class SpecialBonus
	{
		public string itemId = string.Empty;
		public string itemName = string.Empty;
		public int consecutiveDays;
		public int itemType;
		public int partType;
		public int number;
	}
}
