/*
 * Sets up the audio sources for music, effects and voice, and loads each scene's clips from
 * Resources. SetSound is the entry point. It first runs Init, which finds or creates the three
 * manager objects, gives each one an AudioSource and applies the volume. It then calls a per-scene
 * method that loads that scene's BGM and SE folders and picks a music track by name through
 * ChangeBGM. The sources and clip arrays are shared state for later callers.
 */
using UnityEngine;
using Telravel.Core;
using BrateRel.vt.root;

namespace BrateRel.vt.root
{
public class SoundModel : ISoundModel
{
	private enum Pan
	{
		sound2D,
		sound3D
	}
	
	// 取り込まれたAudioSource
	public AudioSource sourceBGM { get; set; }
	public AudioSource sourceSE { get; set; }
	public AudioSource sourceVoice { get; set; }
	
	// 取り組まれるAudioClip
	/* 現在BGMがResourcesフォルダから直接読みに行ってるようなので保留 */
	public AudioClip[] BGMClip { get; set; }
	public AudioClip[] clip { get; set; }

	// 各サウンドのVol
	public float volume { get; set; }
	
	public SoundModel ()
	{
		// This base level is applied by Init: music and effects get 0.3, and voice gets 1.0 once
		// SetSE adds 0.7. Changing volume later has no effect until the next Init.
		volume = 0.3f;
	}

	// サウンドマネージャ初期化
	void Init ()
	{
		// Both clip arrays are cleared on every SetSound, so a scene type with no case below ends
		// up with null arrays instead of the previous scene's clips.
		BGMClip = null;
		clip = null;
		//sourseを用意する
		GameObject parentObj = GameObject.Find ("SoundView/" + SoundItems.SoundManager);
		GameObject bgmObj;
		GameObject seObj;
		GameObject voiceObj;
		
		//シーン内でサウンドデータ作ってたら作らない
		if (GameObject.Find (SoundItems.BGM_Manager) || GameObject.Find (SoundItems.SE_Manager) || GameObject.Find (SoundItems.Voice_Manager)) {
			// Reached when any one of the three managers already exists in the scene; all three
			// are then looked up by name instead of being created.
			bgmObj = GameObject.Find (SoundItems.BGM_Manager);
			seObj = GameObject.Find (SoundItems.SE_Manager);
			voiceObj = GameObject.Find (SoundItems.Voice_Manager);
		} else {
			bgmObj = new GameObject ();
			seObj = new GameObject ();
			voiceObj = new GameObject ();
		}
		// Renaming and reparenting run in both branches, so found objects are also moved under the
		// SoundView parent, which must exist or parentObj is null.
		bgmObj.name = SoundItems.BGM_Manager;
		bgmObj.transform.parent = parentObj.transform;
		
		seObj.name = SoundItems.SE_Manager;
		seObj.transform.parent = parentObj.transform;
		
		voiceObj.name = SoundItems.Voice_Manager;
		voiceObj.transform.parent = parentObj.transform;
		
		if (bgmObj.GetComponent<AudioSource>() == null) {
			bgmObj.AddComponent<AudioSource>();
		} else {
			
		}
		sourceBGM = bgmObj.GetComponent<AudioSource>();
		// Only the music source is set to loop; the effect and voice sources are not changed here.
		sourceBGM.loop = true;
		
		if (seObj.GetComponent<AudioSource>() == null) {
			seObj.AddComponent<AudioSource>();
		}
		if (voiceObj.GetComponent<AudioSource>() == null) {
			voiceObj.AddComponent<AudioSource>();
		}
		
		sourceSE = seObj.GetComponent<AudioSource>();
		sourceVoice = voiceObj.GetComponent<AudioSource>();
		
		//ボリュームの初期値を設定
		SetBGM(volume);
		SetSE(volume);
	}

	// アンロードする場合に使う パス変更時とか
	void Unload ()
	{
		
	}

	// シーン毎に読む物を変える
	public void SetSound (SoundSceneType type)
	{
		//あればいれ、なければつくる
		Init ();
		// Scene types without a case only log, and BGMClip and clip keep the null values Init gave
		// them.
		switch (type) {
		case SoundSceneType.Root:
			SetRoot ();
			break;

		case SoundSceneType.Title:
			SetTitle ();
			break;
		
		case SoundSceneType.Tutorial:
			SetTutorial ();
			break;
		
		case SoundSceneType.Movie:
			SetMovie ();
			break;

		case SoundSceneType.Home:
			SetHome ();
			break;

		case SoundSceneType.GamePlay:
			SetGamePlay ();
			break;

		case SoundSceneType.GameResult:
			SetGameResult ();
			break;

		default:
			Debug.Log ("SetDefault");
			break;
		}
	}

	// BGMを切り替えたい時に使う
	public void ChangeBGM (string name)
	{
		// Linear search by clip name: the first match becomes the music clip, and with no match
		// the current clip stays. Assigning the clip does not start playback, and BGMClip must
		// already be loaded by a per-scene method.
		for (int i=0; i<BGMClip.Length; i++) {
			if (BGMClip [i].name == name) {
				sourceBGM.clip = BGMClip [i];
				break;
			}
		}
	}

	// シーンBGMセット
	void SetRoot ()
	{
		// Loads every clip under Resources/Root/BGM/, picks BGM_MAIN from them, then loads the
		// effect clips from Root/SE/. The other scene methods follow the same steps with their own
		// folder.
		BGMClip = (AudioClip[])Resources.LoadAll<AudioClip>(SoundConst.PASS_ROOT + "BGM/");
		ChangeBGM(SoundConst.BGM_MAIN);
		clip = (AudioClip[])Resources.LoadAll<AudioClip>(SoundConst.PASS_ROOT + "SE/");
	}
	
	void SetTitle ()
	{
		BGMClip = (AudioClip[])Resources.LoadAll<AudioClip>(SoundConst.PASS_TITLE + "BGM/");
		ChangeBGM(SoundConst.BGM_MAIN);
		clip = (AudioClip[])Resources.LoadAll<AudioClip>(SoundConst.PASS_TITLE + "SE/");
	}
	
	public void SetTutorial ()
	{
		BGMClip = (AudioClip[])Resources.LoadAll<AudioClip>(SoundConst.PASS_TUTORIAL + "BGM/");
		ChangeBGM(SoundConst.BGM_MAIN);
		clip = (AudioClip[])Resources.LoadAll<AudioClip>(SoundConst.PASS_TUTORIAL + "SE/");
	}
	
	public void SetMovie ()
	{
		BGMClip = (AudioClip[])Resources.LoadAll<AudioClip>(SoundConst.PASS_MOVIE + "BGM/");
		ChangeBGM(SoundConst.BGM_MAIN);
		clip = (AudioClip[])Resources.LoadAll<AudioClip>(SoundConst.PASS_MOVIE + "SE/");
	}

	public void SetHome ()
	{
		BGMClip = (AudioClip[])Resources.LoadAll<AudioClip>(SoundConst.PASS_HOME + "BGM/");
		ChangeBGM(SoundConst.BGM_MAIN);
		clip = (AudioClip[])Resources.LoadAll<AudioClip>(SoundConst.PASS_HOME + "SE/");
	}

	public void SetGamePlay ()
	{
		BGMClip = (AudioClip[])Resources.LoadAll<AudioClip>(SoundConst.PASS_GAME_PLAY + "BGM/");
		// Gameplay picks BGM_RUN instead of BGM_MAIN, taken from GamePlay/BGM/.
		ChangeBGM(SoundConst.BGM_RUN);
		clip = (AudioClip[])Resources.LoadAll<AudioClip>(SoundConst.PASS_GAME_PLAY + "SE/");
	}

	public void SetGameResult ()
	{
		BGMClip = (AudioClip[])Resources.LoadAll<AudioClip>(SoundConst.PASS_GAME_RESULT + "BGM/");
		// The result screen picks BGM_SHORT from GameResult/BGM/.
		ChangeBGM(SoundConst.BGM_SHORT);
		clip = (AudioClip[])Resources.LoadAll<AudioClip>(SoundConst.PASS_GAME_RESULT + "SE/");
	}
	
	/*
	 * Preload 音量設定
	 */
	// BGM音量変更
	void SetBGM (float vol)
	{
		sourceBGM.volume = vol;
		// A panLevel of 0 makes the source play fully 2D, with no distance-based 3D attenuation.
		sourceBGM.panLevel = 0;
	}
	// SE音量変更
	void SetSE (float vol)
	{
		sourceSE.volume = vol;
		// Voice is set 0.7 above the effect level, so the default 0.3 gives 1.0; Unity holds
		// AudioSource volume within 0 to 1.
		sourceVoice.volume = vol + 0.7f;
		sourceSE.panLevel = 0;
		sourceVoice.panLevel = 0;
	}
}
}
