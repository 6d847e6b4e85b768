/*
 * Names the Resources folders and the audio names that the sound code refers to. The PASS_ values
 * are folder prefixes that SoundModel joins with "BGM/" or "SE/"; for example, PASS_GAME_PLAY
 * gives "GamePlay/BGM/". BGM_ values are compared with loaded clip names by ChangeBGM. The SE_ and
 * VOICE_ values are further name strings, grouped under the comments above them, and several SE
 * values repeat under different constant names.
 */
using UnityEngine;


public class SoundConst
{
	/* パス */
	public const string PASS_ROOT = "Root/";
	/// <summary>
	/// Each prefix ends in a slash, so appending "BGM/" or "SE/" yields a nested path such as
	/// "Title/SE/".
	/// </summary>
	public const string PASS_TITLE = "Title/";
	public const string PASS_TUTORIAL = "Tutorial/";
	public const string PASS_MOVIE = "Movie/";
	public const string PASS_HOME = "Home/";
	public const string PASS_GAME_PLAY = "GamePlay/";
	/// <summary>
	/// SetGameResult loads from "GameResult/BGM/" and "GameResult/SE/".
	/// </summary>
	public const string PASS_GAME_RESULT = "GameResult/";
	
	/* BGM_NEW */
	public const string BGM_MAIN = "BGM001";
	/// <summary>
	/// The Root, Title, Tutorial, Movie and Home scenes select BGM_MAIN, and GamePlay selects
	/// BGM_RUN. Each scene's BGM folder needs a clip with exactly that name, or the music source
	/// keeps its previous clip.
	/// </summary>
	public const string BGM_RUN = "BGM002";
	public const string BGM_SKILL = "BGM003";
	/// <summary>
	/// GameResult selects this one.
	/// </summary>
	public const string BGM_SHORT = "BGM004";
	
	/* SE_NEW */
	/* 機体 */
	public const string SE_MOTOR_A = "SE001";
	/// <summary>
	/// Every SE constant is a plain string, so two constants holding the same value refer to the
	/// same name.
	/// </summary>
	public const string SE_MOTOR_B = "SE002";
	public const string SE_MOTOR_C = "SE003";
	public const string SE_NO_ENERGY_MOVING = "SE061";
	public const string SE_NO_ENERGY_STOP = "SE062";
	/* 獲得 */
	public const string SE_ITEM_GET_MAGNET = "SE004";
	public const string SE_ITEM_GET_BATTERY = "SE005";
	public const string SE_ITEM_GET_MEDAL = "SE006";
	public const string SE_ITEM_GET_PARTS = "SE007";
	/* 効果 */
	public const string SE_MACHINE_DAMAGE_SMALL = "SE008";
	public const string SE_MACHINE_DAMAGE_MIDIAM = "SE009";
	public const string SE_MACHINE_DAMAGE_LARGE = "SE010";
	public const string SE_MACHINE_CRASH = "SE011";
	/* スタート */
	public const string SE_RUN_START = "SE012";
	/// <summary>
	/// SE_RUN_START and SE_RUN_START_02 differ only by the "-2" suffix, so they are separate names.
	/// </summary>
	public const string SE_RUN_START_02 = "SE012-2";
	public const string SE_RUN_MACHINE_JUMP = "SE013";
	public const string SE_RUN_NEW_RECORD = "SE014";
	public const string SE_RUN_CHECK_POINT = "SE015";
	public const string SE_ITEM_DROP = "SE018";
	public const string SE_SPEEDUP = "SE025";
	public const string SE_WARNING = "SE029";
	/// <summary>
	/// Holds "SE048", the same value as SE_CONTACT_EFFECT further down.
	/// </summary>
	public const string SE_RUN_MACHINE_LANDING = "SE048";
	/* 障害物ヒット時 */
	public const string SE_BROKE_MOTOR = "SE053";
	public const string SE_NEW_COURSE = "SE054";
	/// <summary>
	/// Holds "SE049", the same value as SE_GACHA_ZOOM. This group is not in value order: SE049
	/// comes after SE053 and SE054.
	/// </summary>
	public const string SE_COURSEOUT = "SE049";
	/* バランス調整 */
	public const string SE_BALANCE_TAP = "SE050";
	/// <summary>
	/// The three balance values, SE050 to SE052, are reused by SE_GACHA_ROULE, SE_GACHA_OPEN_ITEM
	/// and SE_GACHA_OPEN_STAR.
	/// </summary>
	public const string SE_BALANCE_SUCCESS = "SE051";
	public const string SE_BALANCE_FAILD = "SE052";
	/* 出発前出し音 */
	public const string SE_ULTRA_MOTOR = "SE060";
	public const string SE_SHAKE = "SE063";
	/* 障害物 */
	public const string SE_OBSTACLE_SPRING = "SE055";
	public const string SE_OBSTACLE_BALLOON = "SE056";
	public const string SE_OBSTACLE_CONE = "SE057";
	public const string SE_OBSTACLE_WIND = "SE058";
	public const string SE_OBSTACLE_SAND = "SE059";
	
	/* ホーム */
	/* 組み合わせ画面 */
	public const string SE_MACHINE_COMPOSITION = "SE016"; 
	public const string SE_MACHINE_LIMIT_BREAK = "SE017"; 
	public const string SE_LEVELUP = "SE030";
	public const string SE_RANKUP = "SE032";
	public const string SE_RECEIVE_PRESENT = "SE033";
	public const string SE_PURCHASE = "SE034";
	public const string SE_SALE = "SE035";
	public const string SE_SET_PARTS = "SE037";
	public const string SE_MENU_SELECT = "SE047"; 
	/* ログインボーナス */
	public const string SE_LOGINBONUS_CONSECUTIVE = "SE068";
	/* 応援 */
	public const string SE_TRICK_A = "SE019";
	public const string SE_TRICK_B = "SE020";
	public const string SE_TRICK_C = "SE021";
	public const string SE_CHEER_A = "SE038";
	public const string SE_CHEER_B = "SE039";
	/* スキル */
	public const string SE_SKILL_A = "SE026";
	public const string SE_SKILL_B = "SE027";
	public const string SE_SKILL_C = "SE028";
	public const string SE_SKILL_CUTIN = "SE031";
	/* ガチャ */
	public const string SE_GACHA_NORMAL = "SE022";
	/// <summary>
	/// Four of the gacha names reuse values from the course-out and balance groups above.
	/// SE_GACHA_SELECT is "SE054-03", which differs from the "SE054" of SE_NEW_COURSE. The two
	/// result names use a JIN prefix instead of SE.
	/// </summary>
	public const string SE_GACHA_RARE = "SE023";
	public const string SE_GACHA_ZOOM = "SE049";
	public const string SE_GACHA_ROULE = "SE050";
	public const string SE_GACHA_OPEN_ITEM = "SE051";
	public const string SE_GACHA_OPEN_STAR = "SE052";
	public const string SE_GACHA_SELECT = "SE054-03";
	public const string SE_GACHA_RESULT_NORMAL = "JIN001";
	public const string SE_GACHA_RESULT_RARE = "JIN002";
	
	/* コース選択 */
	public const string SE_SELECT_COURSE = "SE024";
	/* コースごと */
	public const string SE_COURSE_SNOWSTORM = "SE040";
	/// <summary>
	/// The course names run in order from SE040 to SE046.
	/// </summary>
	public const string SE_COURSE_DESERT = "SE041";
	public const string SE_COURSE_RAIN = "SE042";
	public const string SE_COURSE_FIRE = "SE043";
	public const string SE_COURSE_WIND = "SE044";
	public const string SE_COURSE_THUNDER = "SE045";
	public const string SE_COURSE_CUTWATER = "SE046";
	/// <summary>
	/// Holds the same value as SE_RUN_MACHINE_LANDING.
	/// </summary>
	public const string SE_CONTACT_EFFECT = "SE048";
	
	/* タイトル */
	public const string SE_TITLE_START = "SE036";
	/// <summary>
	/// A different string from SE_TITLE_START, because of the "stereo" suffix.
	/// </summary>
	public const string SE_TITLE_START_STEREO = "SE036stereo";
	
	/* バランスタップ */
	public const string SE_CORNERING_TAP = "SE_Cornering_Tap";
	/// <summary>
	/// Unlike the numbered SE names, the cornering group uses descriptive strings: one plain tap
	/// and one for each grade from Perfect to Miss.
	/// </summary>
	public const string SE_CORNERING_PERFECT = "SE_Cornering_Perfect";
	public const string SE_CORNERING_GREAT = "SE_Cornering_Great";
	public const string SE_CORNERING_GOOD = "SE_Cornering_Good";
	public const string SE_CORNERING_BAD = "SE_Cornering_Bad";
	public const string SE_CORNERING_MISS = "SE_Cornering_Miss";
	
	/// <summary>
	/// SE_CORNERING_CUTIN_GOOD holds a string ending in "CutInSuccess", not "Good".
	/// </summary>
	public const string SE_CORNERING_CUTIN_BAD = "SE_Cornering_CutInBad";
	public const string SE_CORNERING_CUTIN_GOOD = "SE_Cornering_CutInSuccess";
	public const string SE_CORNERING_CUTIN_PERFECT = "SE_Cornering_CutInPerfect";
	
	/* 会話ボイス ver.02 2014/04/16 */
	
	/* タイトル */
	public const string VOICE_TITLE_01 = "001";
	/// <summary>
	/// Voice names are zero-padded three-digit strings, so a match needs "002" exactly; "2" would
	/// not match.
	/// </summary>
	public const string VOICE_TITLE_02 = "002";
	public const string VOICE_TITLE_03 = "003";
	public const string VOICE_TITLE_04 = "004";
	
	/* ログインボーナス */
	public const string VOICE_LOGINBONUS_01 = "006";
	public const string VOICE_LOGINBONUS_02 = "007";
	public const string VOICE_LOGINBONUS_03 = "008";
	
	public const string VOICE_NOTIFY = "009";

	/* オプション */
	public const string VOICE_OPTION = "010";
	
	/* ガレージ */
	public const string VOICE_GARAGE_01 = "011";
	public const string VOICE_GARAGE_02 = "012";
	
	/* キャンパーン */
	public const string VOICE_CAMPAIN = "013";
	
	/* 何かのメニュー */
	public const string VOICE_INBOX = "014";
	public const string VOICE_FRIEND = "015";
	
	/* 組み合わせ */
	public const string VOICE_COMPOSE = "016";
	public const string VOICE_COMPOSE_SUCCESS = "017";

	/* 限界突破 */
	public const string VOICE_LIMITBREAK = "018";
	public const string VOICE_LIMITBREAK_SUCCESS = "019";
	
	/* ショップ */
	public const string VOICE_SHOP_01 = "020";
	public const string VOICE_SHOP_02 = "021";
	public const string VOICE_SHOP_03 = "022";
	
	/* ガチャ */
	public const string VOICE_GACHA_01 = "023";
	public const string VOICE_GACHA_02 = "024";
	public const string VOICE_GACHA_03 = "025";
	public const string VOICE_GACHA_04 = "026";
	
	/// <summary>
	/// The normal and rare gacha series run from "027" to "029" and from "030" to "032".
	/// </summary>
	public const string VOICE_GACHA_NORMAL_01 = "027";
	public const string VOICE_GACHA_NORMAL_02 = "028";
	public const string VOICE_GACHA_NORMAL_03 = "029";
	
	public const string VOICE_GACHA_RARE_01 = "030";
	public const string VOICE_GACHA_RARE_02 = "031";
	public const string VOICE_GACHA_RARE_03 = "032";
	
	/* 機体のセリフ(スタート前) */
	public const string VOICE_START_01 = "033";
	/// <summary>
	/// The pre-start series runs from "033" to "035".
	/// </summary>
	public const string VOICE_START_02 = "034";
	public const string VOICE_START_03 = "035";
	
	/* ラン */
	public const string VOICE_RUN_START_01 = "047";
	/// <summary>
	/// In each run series, the suffix of the constant name and the value rise together; for
	/// example, VOICE_RUN_DASH_01 is "057" and VOICE_RUN_DASH_09 is "065".
	/// </summary>
	public const string VOICE_RUN_START_02 = "048";
	public const string VOICE_RUN_DASH_01 = "057";
	public const string VOICE_RUN_DASH_02 = "058";
	public const string VOICE_RUN_DASH_03 = "059";
	public const string VOICE_RUN_DASH_04 = "060";
	public const string VOICE_RUN_DASH_05 = "061";
	public const string VOICE_RUN_DASH_06 = "062";
	public const string VOICE_RUN_DASH_07 = "063";
	public const string VOICE_RUN_DASH_08 = "064";
	public const string VOICE_RUN_DASH_09 = "065";

	/// <summary>
	/// The jump, trick and landing series follow one another: "096" to "104", "105" to "113", then
	/// "114" to "122".
	/// </summary>
	public const string VOICE_RUN_JUMP_01 = "096";
	public const string VOICE_RUN_JUMP_02 = "097";
	public const string VOICE_RUN_JUMP_03 = "098";
	public const string VOICE_RUN_JUMP_04 = "099";
	public const string VOICE_RUN_JUMP_05 = "100";
	public const string VOICE_RUN_JUMP_06 = "101";
	public const string VOICE_RUN_JUMP_07 = "102";
	public const string VOICE_RUN_JUMP_08 = "103";
	public const string VOICE_RUN_JUMP_09 = "104";

	public const string VOICE_RUN_TRICK_01 = "105";
	public const string VOICE_RUN_TRICK_02 = "106";
	public const string VOICE_RUN_TRICK_03 = "107";
	public const string VOICE_RUN_TRICK_04 = "108";
	public const string VOICE_RUN_TRICK_05 = "109";
	public const string VOICE_RUN_TRICK_06 = "110";
	public const string VOICE_RUN_TRICK_07 = "111";
	public const string VOICE_RUN_TRICK_08 = "112";
	public const string VOICE_RUN_TRICK_09 = "113";

	public const string VOICE_RUN_RANDING_01 = "114";
	public const string VOICE_RUN_RANDING_02 = "115";
	public const string VOICE_RUN_RANDING_03 = "116";
	public const string VOICE_RUN_RANDING_04 = "117";
	public const string VOICE_RUN_RANDING_05 = "118";
	public const string VOICE_RUN_RANDING_06 = "119";
	public const string VOICE_RUN_RANDING_07 = "120";
	public const string VOICE_RUN_RANDING_08 = "121";
	public const string VOICE_RUN_RANDING_09 = "122";

	/// <summary>
	/// The crash series has four entries, "123" to "126".
	/// </summary>
	public const string VOICE_RUN_CRASH_01 = "123";
	public const string VOICE_RUN_CRASH_02 = "124";
	public const string VOICE_RUN_CRASH_03 = "125";
	public const string VOICE_RUN_CRASH_04 = "126";

	/// <summary>
	/// One energy warning, "132", comes before the four no-energy entries, "134" to "137".
	/// </summary>
	public const string VOICE_RUN_WARNING_ENERGY_01 = "132";
	public const string VOICE_RUN_NO_ENERGY_01 = "134";
	public const string VOICE_RUN_NO_ENERGY_02 = "135";
	public const string VOICE_RUN_NO_ENERGY_03 = "136";
	public const string VOICE_RUN_NO_ENERGY_04 = "137";
	
	/* リザルト */
	public const string VOICE_RESULT_01 = "149";
	/// <summary>
	/// The result names are not in value order: VOICE_RESULT_02 is "151", VOICE_RESULT_GOAL is
	/// "150" and VOICE_RESULT_NEW_RECORD is "148".
	/// </summary>
	public const string VOICE_RESULT_02 = "151";
	public const string VOICE_RESULT_GOAL = "150";
	public const string VOICE_RESULT_NEW_RECORD = "148";
}
