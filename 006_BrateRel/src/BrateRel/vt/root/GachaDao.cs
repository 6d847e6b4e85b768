/*
 * Plain data holders for gacha menus and results. GachaModel groups the regular and premium
 * machine and parts cost lists with the time-limited menu, and LimitGachaInfo holds the limited
 * lists and end time. GachaResultModel is what BuyGachaCommand parses from the purchase reply.
 */
using System.Collections.Generic;
using UnityEngine;

using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
	public class GachaModel
	{
	    public List<RegularMenuCost> normalCostList;
	    public List<RegularMenuCost> preMGInfoList;
	    public List<RegularMenuCost> prePGInfoList;
	    public LimitGachaInfo limitGachaInfo = new LimitGachaInfo();
        /// <summary>
        /// The three cost lists are not created here, so they must be assigned before Reset is
        /// called. Clearing them in place keeps existing references to the same lists valid.
        /// </summary>
        public void Reset()
        {
            normalCostList.Clear();
            preMGInfoList.Clear();
            prePGInfoList.Clear();

            //time GachaReset
            limitGachaInfo.Reset();
            
        }
	}

	public class RegularMenuCost
	{
		public int gachaNumbers;
		public int currencyType;
		public int currencyNumber;
		public int currencyNumberFirstTime;
		public int gachaCategory;
		public int gachaMiddleSort;
		public int delicatePattern;
	}


	public class LimitGachaInfo
	{
		public int limitGachaStatus;
		public string limitEndTime = string.Empty;
		public List<RegularMenuCost> limitMGInfoList = new List<RegularMenuCost>();
		public List<RegularMenuCost> limitPGInfoList = new List<RegularMenuCost>();

        public void Reset()
        {
            limitMGInfoList.Clear();
            limitPGInfoList.Clear();
        }
	}

	public class GachaResultModel
	{
		public List<AllMachine> gachaMachineList;
		public List<AllParts> gachaPartsList;
		public int missionFinishCount;
		public StarLatestRecord starLatestRecord;

		/// <summary>
		/// Starts with empty lists and an empty record. GachaService still checks each one for
		/// null, since JSON mapping can replace them.
		/// </summary>
		public GachaResultModel(){
			gachaMachineList=new List<AllMachine>();
			gachaPartsList=new List<AllParts>();
			starLatestRecord = new StarLatestRecord ();
		}
	}
}
