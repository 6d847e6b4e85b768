
/*
 * Plain data holders for parts. AllParts is the full record with uniqueId, level, exp and price.
 * UserParts keeps type, rarity, stats and texts and is keyed by partsId; HomeInboxService builds
 * one from an AllParts the first time that partsId arrives.
 */
namespace BrateRel.vt.root
{
	public class AllParts
	{
		public int masterType;
		/// <summary>
		/// Part type number that HomeInboxService checks against PartType to pick a bundle list; a
		/// value outside its six cases queues nothing.
		/// </summary>
		public int type;
		public int level;
		public int exp;
		public int rarity;
		public int price;
		public double maxSpeed;
		public double weight;
		public double accelerate;
		public double batteryFuel;
		public double maxTapSpeed;
		public double maxTapAccelerate;
		public double cornering;
		public double cvMaxSpeed;
		public double cvWeight;
		public double cvAccelerate;
		public double cvBatteryFuel;
		public double cvMaxTapSpeed;
		public double cvMaxTapAccelerate;
		public double cvCornering;
		public string uniqueId = string.Empty;
		public string partsId = string.Empty;
		public string partSkillType = string.Empty;
		public string name = string.Empty;
		public string description = string.Empty;
	}

	public class UserParts 
	{
		public int type;
		public int rarity;
		public double maxSpeed;
		public double weight;
		public double accelerate;
		public double batteryFuel;
		public double maxTapSpeed;
		public double maxTapAccelerate;
		public double cornering;
		public double cvMaxSpeed;
		public double cvWeight;
		public double cvAccelerate;
		public double cvBatteryFuel;
		public double cvMaxTapSpeed;
		public double cvMaxTapAccelerate;
		public double cvCornering;
		public string partsId = string.Empty;
		public string partSkillType = string.Empty;
		public string name = string.Empty;
		public string description = string.Empty;
	}
}
