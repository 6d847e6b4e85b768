/*
 * Enums for scene loading, sound, tutorial, paging and option events, and small UI status flags,
 * each numbered from 0.
 */
namespace BrateRel.vt.root
{
	public enum LoadingType {
		HaveGauge,
		HaveNotGauge
	}

	public enum MovieEvent {
		MoviePlay,
		TutorialOpening
	}

	public enum RootEvent {
		LoadLeveScene,
		LoadAdditiveScene
	}

	/// <summary>
	/// LoadHomeScene is 5 and LoadPlayScene is 6 here, but they are 1 and 2 in SceneLoadLoop.
	/// Convert between the two enums by name, not number.
	/// </summary>
	public enum SceneLoadEvent {
		None,
		LoadLoadingScene,
		LoadTutorialScene,
		LoadTitleScene,
		LoadMovieScene,
		LoadHomeScene,
		LoadPlayScene
	}

	public enum SceneLoadLoop {
		None,
		LoadHomeScene,
		LoadPlayScene
	}

	public enum SoundSceneType {
		Root,
		Title,
		Tutorial,
		Movie,
		Home,
		GamePlay,
		GameResult
	}

	public enum SoundType {
		BGM,
		SE,
		Voice
	}

	public enum TutorialEvent {
		HomeOpening,
		GAME_PLAY_FIXUPDATE,
		GAME_PLAY_UPDATE,
		PLAY_LOOP,
		PauseCommand,
		ReplayCommand,
		RalbenorStart,
		RalbenorLink,
		HomeBack,
		EnableInputNameAfterRalbenorLink
	}

	/// <summary>
	/// These three tutorial enums each put LoadPlayScene at 0, but they are distinct types, so
	/// their boxed values never compare equal.
	/// </summary>
	public enum TutorialMediaCmdEvent {
		LoadPlayScene
	}

	public enum TutorialServiceMediaEvent {
		LoadPlayScene
	}

	public enum TutorialViewMediaEvent {
		LoadPlayScene,
		PauseCommand,
		RepalyCommand,
		playOverCommand
	}

	public enum ViewEvent {
		CloseNowPage,
		MoveFirstPage,
		MoveSecondPage,
		MoveThirdPage,
		MoveFourPage,
		MoveFiveToSecondPage
	}

	public enum OptionEvent {
		MuteBGM,
		MuteSE,
		LoadRalbenor,
		RalbenorLink,
		HomeBack,
		OptionScene,
		OptionTutorial
	}

	public enum JumpToNews {
		Home,
		Campain,
		Option
	}

	public enum UInotifyInfoStatus {
		None,
		RunFlag,
		EndFlag
	}

	/// <summary>
	/// Off is 0, so an unset field reads as Off.
	/// </summary>
	public enum PopUpOpenStatus {
		Off,
		On
	}
}
