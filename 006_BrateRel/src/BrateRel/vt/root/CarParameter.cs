/*
 * Plain data holder for a car's physics, speed, boost, skill and battery settings, with no
 * behaviour of its own; callers read and write the public fields directly.
 */
using UnityEngine;
namespace BrateRel.vt.root
{
	public class CarParameter
	{
		/// <summary>
		/// downCurrentSpeed starts at 0, equal to downMinSpeed and below downMaxSpeed of 80.
		/// </summary>
		public float downMaxSpeed=80.0f;
		public float downSpeedUnit=2.0f;
		public float downMinSpeed=0.0f;

		public float downCurrentSpeed=0.0f;
		public float carMass=15.0f;
		public float gravityScale=9.81f;
		public float carAngularDrag=0.05f;
		public Transform carModel=null;
		public Rigidbody2D rbCarBody=null;
		public Transform rbFrontTire=null;
		public Transform rbRearTire=null;
		public float carLinearDrag=0.0f;
		public float defaultRunSpeed=150.0f;
		public float currentRunSpeed=0.0f;
		public float defaultRunPower=100.0f;
		public float currentRunPower=100.0f;
		public float maxSkillBoostSpeed=250.0f;
		public float maxSkillBoostPower=250.0f;
		public float maxCornerBoostSpeed=250.0f;
		public float startWatingTime=3.0f;
		public float machineSkillSpeedFactor=1.5f;
		public float machineSkillEffectFactor=1000.0f;
		/// <summary>
		/// Machine skill duration, maximum value and regeneration default to 0, as do the battery
		/// values below, so they stay zero until something assigns them.
		/// </summary>
		public float machineSkillDuration=0.0f;
		public float machineSkillMaxValue=0.0f;
		public float machineSkillRegeneration=0.0f;
		public float machineSkillContinuanceTime=3.0f;
		public float machineSkillContinuanceTimeFactor=2.0f;
		public MachineSkillType machineSkillType;

		public PassiveSkillType passiveSkillType;
		public PartSkillPara partSkillPara;
		public float passiveSkillEffectFactor=2.0f;
		public float batteryMaxValue=0.0f;
		public float batteryUsingUnit=0.0f;
		public float batteryRegeneration=0.0f;
	}
}
