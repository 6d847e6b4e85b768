using System;
using UnityEngine;

namespace BrateRel.vt.root
{
	/// <summary>
	/// A race car's parts and effects: its tap (landing) state, item state, tire contacts and the
	/// effect objects shown on it.
	/// </summary>
	public class CarView : CarUIView
	{
		public StableInfo stableInfo = new StableInfo();
		public CarStable stable;
		public CarItemEffect itemEffect;
		public ItemParameter itemParameter = new ItemParameter();
		public CarEffects carEffects = new CarEffects();

		[NonSerialized]
		public Animator carSkillAnimator;

		public bool isFrontTireContact;
		public bool isRearTireContact;
		public bool isTurnCarFlag;

		/// <summary>
		/// The car context view that plays the car's sounds.
		/// </summary>
		[NonSerialized]
		public CarContextView carContextView;
	}
}
