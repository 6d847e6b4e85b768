/*
 * Enums for machines and parts: skills, sort keys, types, master tiers, set states, part slots,
 * selection tabs and library kinds. No member has an explicit value, so each number is its
 * position from 0. Inserting a member therefore shifts every later number.
 */
namespace BrateRel.vt.root
{
	/// <summary>
	/// PhantomDash is 28. Add new skills at the end to keep the numbers of existing ones.
	/// </summary>
	public enum MachineSkillType {
		None,
		CustumDash,
		MagnumTornade,
		AirSpeedUpDashYellow,
		AirSpeedUpDashGreen,
		MagnumTornadeGreen,
		LightningDrift,
		HarricanePowerDrift,
		PowerBooster,
		ShiningScorpion,
		DragonSuspension,
		DolphinEffect,
		WallDash,
		ZweiFlugel,
		AdioDanza,
		BusterPhoenixTurn,
		MovableWing,
		CustumDashBlue,
		AirEdge,
		HammerBrockenCrush,
		Needle,
		CustumDashYellow,
		MaxStorm,
		FlameBird,
		PlasmaJet,
		GBlastSonicFireSpindance,
		VariableBlastDrift,
		KnuckleStorm,
		PhantomDash
	}

	public enum MachineSortType {
		none,
		rarityUp,
		rarityDown,
		maxSpeed,
		weight,
		power,
		batteryFuel,
		maxTapSpeed,
		maxTapPower
	}

	public enum MachineType {
		none,
		LongJump,
		Balance,
		Power,
		Speed,
		Boost,
		Cornering,
		Composing
	}

	public enum MasterType {
		nomal,
		bronze,
		silver,
		gold
	}

	public enum PartRaritySort {
		none,
		rarityUp,
		rarityDown
	}

	public enum PartSetType {
		none,
		SetOver,
		SetDefault
	}

	/// <summary>
	/// Motor through Wheel are 1 to 6 here and in PartType, so an int cast between the two keeps
	/// them. PartType's Machine (7) and Loago (8) have no name here.
	/// </summary>
	public enum PartSortType {
		none,
		Motor,
		bumper,
		Roller,
		Bearing,
		Tire,
		Wheel
	}

	public enum PartType {
		none,
		Motor,
		bumper,
		Roller,
		Bearing,
		Tire,
		Wheel,
		Machine,
		Loago
	}

	/// <summary>
	/// There is no none member, so default(Parts) is mod_body.
	/// </summary>
	public enum Parts {
		mod_body,
		mod_bumper,
		mod_chassis,
		mod_rbumper,
		mod_fbumper,
		mod_roller,
		mod_tire,
		mod_wheel
	}

	public enum PassiveSkillType {
		None,
		BatteryDownSlowPassiveSkill,
		BoostGaugeDownSlowPassiveSkill,
		GetGoldUpPassiveSkill,
		SkillRecoverySpeedUpPassiveSkill,
		BatteryRecoverySpeedUpPassiveSkill,
		TrickBonusUpPassiveSkill,
		DegreesSpeedUpPassiveSkill,
		GetScoreUpPassiveSkill
	}

	public enum TireType {
		FrontTire,
		RearTire
	}

	public enum SortType {
		none,
		Rarity,
		Level
	}

	public enum LibaryType {
		none,
		Machine,
		Part
	}

	public enum LimitSelectType {
		none,
		Base,
		Material
	}

	public enum SelectTabType {
		None,
		Change,
		Sell,
		LimitBreak,
		ComposeMainSelect,
		ComposeMatSelect
	}
}
