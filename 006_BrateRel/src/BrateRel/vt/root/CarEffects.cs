/*
 * Holds references to a car's effect GameObjects, such as sand smoke, skills, boosts, pickups,
 * battery and hits; every field starts as null and the class has no behaviour.
 */
using UnityEngine;
namespace BrateRel.vt.root
{
	public class CarEffects
	{
		public GameObject sandSmokingSmall=null;
		public GameObject sandSmokingMidiam=null;
		public GameObject sandSmokingLarge=null;
		public GameObject jumpingSkill=null;		
		public GameObject straightSkill=null;
		public GameObject boostTireEffect=null;
		public GameObject niceBoostEffect=null;
		public GameObject jumping=null;
		public GameObject tireContact=null;
		public GameObject GetGold=null;
		public GameObject GetBattery=null;
		public GameObject noBattery=null;
		public GameObject noBatteryEnd=null;
		public GameObject hitEffect=null;
		public GameObject CornerEffect=null;
		
	}
}
