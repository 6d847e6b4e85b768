using System;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BrateRel.vt.root
{
	/// <summary>
	/// The state every race car shares with the UI: its run state and speed-up, its parameters,
	/// the UI it reports to and the helpers that change its speed. The references are found at
	/// race start, not set in the scene.
	/// </summary>
	public class CarViewBase : View
	{
		/// <summary>
		/// True once the NPC car has stopped; the map then follows the main car only.
		/// </summary>
		public static bool NPCCarStop;

		/// <summary>
		/// How the main car's race against the NPC ended.
		/// </summary>
		public static GameState GameState;

		protected Dictionary<string, int> dicInfo = new Dictionary<string, int>();
		protected float toCheckPosition;
		protected float fromCheckPosition;

		[NonSerialized]
		public UIView uiContextView;

		public bool isMainCarFlag;
		public bool isSpeedUpFlag;
		public CarRunUp carSpeedUp = CarRunUp.Nothing;
		public CarState carState = CarState.CarStop;
		public CarGameOverType carOverType = CarGameOverType.None;

		public CarParameter carParameter = new CarParameter();
		public SpeedBoostInfo speedBoostInfo = new SpeedBoostInfo();
		public SpeedBoost speedBoost;
		public CornerBoost cornerBoost;
		public CarSkill skillView;
		public NpcCar npcCar;

		/// <summary>
		/// Where the run started; the mileage is the distance from it.
		/// </summary>
		protected float startPosX;

		/// <summary>
		/// Whole units run forward from the start.
		/// </summary>
		public int GetTotalRunMileage()
		{
			return Mathf.Max(0, Mathf.FloorToInt(transform.position.x - startPosX));
		}

		/// <summary>
		/// The speed the HUD shows: the horizontal speed of the car body.
		/// </summary>
		public int GetCarSpeed()
		{
			Rigidbody2D body = carParameter.rbCarBody;
			return body == null ? 0 : Mathf.RoundToInt(Mathf.Abs(body.velocity.x));
		}
	}
}
