/*
 * Plain data holders for machines. AllMachine carries a full record, including level, exp, price,
 * uniqueId and the machine's default parts. UserMachine keeps only stats, texts and racer fields
 * and is keyed by machineId. HomeInboxService builds a UserMachine from an AllMachine the first
 * time a machineId arrives in a present result, copying field by field.
 */
using System.Collections.Generic;

namespace BrateRel.vt.root
{
	public class AllMachine 
	{
		public int masterType;
		public int machineSkillTime;
		public int exp;
		public int level;
		public int rarity;
		public int machineType;
		public int price;
		public int exceedCnt;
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
		public int bumperPosition;
		public string uniqueId = string.Empty;
		/// <summary>
		/// HomeInboxService matches on this key to find an existing UserMachine and to add a
		/// machine model bundle only once per result.
		/// </summary>
		public string machineId = string.Empty;
		public string name = string.Empty;
		public string machineSkillName = string.Empty;
		public string logoId = string.Empty;
		public string description = string.Empty;
		public string racerId = string.Empty;
		public string racerName = string.Empty;
		/// <summary>
		/// When the machine's model is first queued, each entry's type and partsId are passed to
		/// HomeInboxService.getAssetBundleInfo; the list starts empty rather than null.
		/// </summary>
		public List<DeckParts> defaultPartsList = new List<DeckParts> ();

	}

	public class UserMachine 
	{
		public int machineSkillTime;
		public int rarity;
		public int machineType;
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
		public string machineId = string.Empty;
		public string name = string.Empty;
		public string machineSkillName = string.Empty;
		public string description = string.Empty;
		public string racerId = string.Empty;
		public string racerName = string.Empty;

	}
}
