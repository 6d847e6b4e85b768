/*
 * Gameplay enums: items, landing grades, NPC boost and skill triggers, obstacle regions, play and
 * result events, play modes, tricks, goal checks, result windows, send types and rank-up rewards.
 */
namespace BrateRel.vt.root
{
	public enum ItemType {
		Medal,
		Battery,
		Gear,
		Putty,
		Tip,
		Magnet
	}

	public enum LandingFlag {
		None,
		Blue,
		Nice,
		Yellow,
		Red,
		MISS
	}

	/// <summary>
	/// This enum starts at 1, so GameStart is 13 and 0 has no name.
	/// </summary>
	public enum NpcBoostType {
		NpcSuccssFall = 1,
		NpcObstacleOn,
		NpcBatteryRemain,
		PlayerDistance,
		PlayerNice,
		PlayerBad,
		PlayerSkill,
		NpcGetGold,
		PlayerCornerPer,
		PlayerItemStart,
		PlayerItemStop,
		NpcLabCount,
		GameStart
	}

	public enum NpcSkillType {
		none,
		PlayDistance,
		PlayerLead,
		Immediate,
		PlayerSkill,
		BatteryRemain,
		LapCount,
		Jumping
	}

	public enum ObstacleRegion {
		Up,
		Down
	}

	public enum PlayEvent {
		CarNoBattery,
		UpdateStop,
		PlayResult,
		playResultUpdateSucess,
		playResultUpdateFaild
	}

	/// <summary>
	/// Continue and PlayModelTypePractice are both 0, like Normal, so ToString on that value may
	/// return any of the three names. Compare values, not strings.
	/// </summary>
	public enum PlayModelType {
		Normal,
		EventSingle,
		EventNPC,
		// The normal course's names in the result code.
		Continue = Normal,
		PlayModelTypePractice = Normal
	}

	public enum PlaySceneEvent {
		PlayResultScene
	}

	public enum TrickType {
		None,
		RightSpin,
		LeftSpin,
		LandingFrontTire,
		LandingRearTire,
		LongDistanceJump,
		BigAirJump,
		LongTimeJump,
		ReversalJump,
		RearTireRun
	}

	public enum checkGoalType {
		IsSetGoal,
		IsRunGoalPosx,
		IsRunGoalMileage
	}

	public enum ResultEvent {
		ShowResult,
		BackToHome,
		ResultUpdata,
		ResultUpdataOver,
		ResultUpdateSucess,
		ResultUpdateFaild
	}

	public enum ResultWindow {
		None,
		Result,
		Rankup,
		Levelup,
		BonusParts,
		Final
	}

	public enum SendType {
		result,
		rankup,
		newRecord
	}

	/// <summary>
	/// Here machine is 6, but Machine is 5 in MissionBounsItem and PresentCategory, so an int cast
	/// between these enums mismatches.
	/// </summary>
	public enum RankUpBouns {
		none,
		star,
		freeStar,
		gold,
		flag,
		bounsUp,
		machine,
		parts
	}
}
