/*
 * Plain data containers for one game result: GameResultInfo holds a RankUpInfo and a LevelupInfo,
 * and RankUpInfo holds a list of RankInfo entries. No constructor sets anything, so every
 * reference-typed property, rankupInfoList included, starts null until a caller assigns it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BrateRel.vt.root
{
	public class GameResultInfo
	{
		public GameResultInfo()
		{

		}

		public RankUpInfo rankUpInfoObject{ set; get; }
		public LevelupInfo levelupInfoObject{ set; get; }
	}

	public class RankUpInfo
	{
		public RankUpInfo()
		{
			
		}

		public int rankUpFlag{ set; get; }
		public int rankLevel{ set; get; }
		public List<RankInfo> rankupInfoList{ set; get; }
	}

	public class RankInfo
	{
		public RankInfo()
		{

		}

		public int typeL{ set; get; }
		public int typeM{ set; get; }
		public string itemID{ set; get; }
		public int itemNum{ set; get; }
	}

	public class LevelupInfo
	{
		public LevelupInfo()
		{
			
		}

		public int levelUpFlag{ set; get; }
		/// <summary>
		/// level and exp are public fields rather than properties, so they start at 0 and are read
		/// and written directly.
		/// </summary>
		public int level = 0;
		public string carID{ set; get; }
		public string carUniqueId{ set; get; }
		public int exp = 0;
		/// <summary>
		/// Each stat has a New and an Old value, so a caller can set maxSpeedOld 100 beside
		/// maxSpeedNew 110 for comparison.
		/// </summary>
		public double maxSpeedNew{ set; get; }
		public double weightNew{ set; get; }
		public double accelerateNew{ set; get; }
		public double batteryFuelNew{ set; get; }
		public double maxTapSpeedNew{ set; get; }
		public double maxTapAccelerateNew{ set; get; }
		public double corneringNew{ set; get; }
		public double maxSpeedOld{ set; get; }
		public double weightOld{ set; get; }
		public double accelerateOld{ set; get; }
		public double batteryFuelOld{ set; get; }
		public double maxTapSpeedOld{ set; get; }
		public double maxTapAccelerateOld{ set; get; }
		public double corneringOld{ set; get; }
	}
}
