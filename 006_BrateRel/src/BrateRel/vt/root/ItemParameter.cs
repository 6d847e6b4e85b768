/*
 * Holds a gear item's effect time, coefficient and used flag.
 */
using UnityEngine;
namespace BrateRel.vt.root
{
	public class ItemParameter
	{

		public float gearEffectCurrentTime { get; set; }

		public float gearEffectCoefficient { get; set; }

		public bool isUsedGear;
		public ItemParameter()
		{

		}
	}
}
