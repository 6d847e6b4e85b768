/*
 * Mission trigger kinds, reward items, status and mission type, each numbered from 0 with None
 * first. In MissionBounsItem, 4 is Flag, but in PresentCategory 4 is Vitality.
 */
namespace BrateRel.vt.root
{
	public enum MissionActivedType {
		None,
		GachaTimes,
		CoveredMileage,
		NiceLanding,
		JumpMileage,
		GotedGoldNum,
		DropedPartsTimes,
		RequestedFriendTimes,
		FlagPresentTimes,
		AchievedBounsCourseTimes,
		IntensifiedPartsTimes,
		ActivedSkillTimes,
		AchievedMaxSpeed
	}

	public enum MissionBounsItem {
		None,
		Star,
		FreeStar,
		Gold,
		Flag,
		Machine,
		Parts
	}

	public enum MissionStatus {
		None,
		AchievedAndNotReceived
	}

	public enum MissionType {
		None,
		Beginner,
		Daily
	}
}
