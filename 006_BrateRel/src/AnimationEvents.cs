/*
 * Handles Unity animation events raised by AnimationClips on this GameObject and turns each one
 * into a scene action. Most handlers find a fixed view by its hierarchy path with GameObject.Find
 * and call a method on it by name through SendMessage. The others hide this object or a sibling,
 * drive this object's Animator, or write countdown digits into a child Text. No state is kept
 * between calls. Each target must exist and be active when the event frame is reached, because
 * GameObject.Find skips inactive objects.
 */
using BrateRel.vt.root;
using UnityEngine;

/// <summary>
/// アニメーションイベント
/// </summary>
public class AnimationEvents : MonoBehaviour
{
	#region - AnimationClip内に使われている処理（先頭に"ON"がついたmethodは全てアニメーションイベントに持たせる事を前提に組まれているので墨付き印が付いたら他のスクリプトから呼ばないようにお願いします。。。）
	/// <summary>
	/// アニメーション終了時にオブジェクト非アクティブ化処理
	/// </summary>
	private void OnCloseAnimationTransform()
	{
		// Hides the animated object itself once its clip ends; OnCloseMachineParameter does the
		// same.
		ComponentUtils.SetActiveGameobject( gameObject , false );
	}

	/// <summary>
	/// ロゴSE
	/// </summary>
	private void OnDisplayLogo()
	{
		// The receiver method is resolved by name at runtime, so renaming it on the view produces
		// a missing-receiver error from SendMessage rather than a compile error.
		GameObject.Find( "TitleContextView/TitleView" ).SendMessage( "OnPlayLogoSE" );
	}

	/// <summary>
	/// タイトルSE
	/// </summary>
	private void OnDisplayTitle()
	{
		GameObject.Find( "TitleContextView/TitleView" ).SendMessage( "OnPlayTitleSE" );
	}

	/// <summary>
	/// タイトル切り替えSE
	/// </summary>
	private void OnCarSwapSound()
	{
		GameObject.Find( "TitleContextView/TitleView" ).SendMessage( "OnCarSwapSoundSE" );
	}

	/// <summary>
	/// ガチャルーレットSE
	/// </summary>
	private void OnRouletteSound()
	{
		GameObject.Find( "GachaContextRoot/View/GachaView" ).SendMessage( "OnRouletteAnimeSe" );
	}

	/// <summary>
	/// ガチャ報酬登場SE
	/// </summary>
	public void OnItemOpenSound()
	{
		GameObject.Find( "GachaContextRoot/View/GachaView" ).SendMessage( "OnItemOpenAnimeSe" );
	}

	/// <summary>
	/// ガチャレアリティSE
	/// </summary>
	public void OnStarOpenSound()
	{
		GameObject.Find( "GachaContextRoot/View/GachaView" ).SendMessage( "OnStarOpenAnimeSe" );
	}

	/// <summary>
	/// 結果画面時のレアリティSE.
	/// </summary>
	public void OnRaretySound()
	{
		GameObject.Find( "GachaContextRoot/View/GachaResultView" ).SendMessage( "RaretySound" );
	}

	/// <summary>
	/// 合成成功音.
	/// </summary>
	public void ComposeSuccessSound()
	{
		GameObject.Find( "GarageContextRoot/Views/GarageComposeView" ).SendMessage( "ComposeSuccessVoice" );
	}

	/// <summary>
	/// マシン強化の成功音を出力する.
	/// </summary>
	public void LimitBreakSuccessSound()
	{
		GameObject.Find( "GarageContextRoot/Views/GarageLimitBreakView" ).SendMessage( "LimitBreakSound" );
	}

	/// <summary>
	/// 親オブジェクトにある暗転オブジェクト表示.
	/// </summary>
	public void OnOpenParentOffset()
	{
		// Looks up BackGround under this object's parent, so the dim overlay must be a sibling of
		// the animated object.
		gameObject.transform.parent.FindChild( "BackGround" ).SetActiveTransform( true );
	}

	/// <summary>
	/// 親オブジェクトにある暗転オブジェクト非表示.
	/// </summary>
	public void OnCloseParentOffset()
	{
		gameObject.transform.parent.FindChild( "BackGround" ).SetActiveTransform( false );
	}

	public void EndCornering()
	{
		GameObject.Find( "UIContextRoot/UIView" ).SendMessage( "CorneringAnimationEnd" );
	}

	public void EndCorneringsTap()
	{
		GameObject.Find( "UIContextRoot/UIView" ).SendMessage( "CorneringTouchEnd" );
	}

	public void CorneringSound( string str )
	{
		// Passes the string parameter set on the animation event through as the argument of
		// PlaySECatcher.
		GameObject.Find( "UIContextRoot/UIView" ).SendMessage( "PlaySECatcher" , str );
	}

	/// <summary>
	/// アニメイベント コーナリング SE  （ キャッチ ）.
	/// </summary>
	public void CorneringPlayLoopSound()
	{
		GameObject.Find( "SoundView" ).SendMessage( "LoopSEPlay" );
	}

	/// <summary>
	/// コーナーの抜けを元の位置に戻す.
	/// </summary>
	public void ResetCorneringTonnel( string target )
	{
	}

	/// <summary>
	/// 他のオブジェクトの状態をリセットする.
	/// </summary>
	/// <param name="str">String.</param>
	public void SetOtherAnimationStateReset( string str )
	{
		// str is a hierarchy path to another object, whose Animator's State integer is set back to
		// 0.
		GameObject.Find( str ).GetComponent<Animator>().SetInteger( "State", 0 );
	}

	private void OnCloseMachineParameter()
	{
		ComponentUtils.SetActiveGameobject( gameObject , false );
	}

	private void OnTireContactAnimationFinish()
	{
		// Jumps this object's Animator straight to its Close state.
		GetComponent<Animator>().Play( "Close" );
	}

	private void OnPlayResumeCountdownThree()
	{
		// Each countdown event overwrites the first Text found on this object or its children, so
		// the digit sequence follows the order of events in the clip.
		GetComponentInChildren<UnityEngine.UI.Text>().text = "3";
	}

	private void OnPlayResumeCountdownTwo()
	{
		GetComponentInChildren<UnityEngine.UI.Text>().text = "2";
	}

	private void OnPlayResumeCountdownOne()
	{
		GetComponentInChildren<UnityEngine.UI.Text>().text = "1";
	}

	private void OnPlayResume()
	{
		GameObject.Find( "UIContextRoot/UIView" ).SendMessage( "OnReplayRequest" );
	}

	/// <summary>
	/// カウントダウンアニメーション終了と同時に呼び出される.
	/// </summary>
	private void OnRunStart()
	{
		GameObject.Find( "UIContextRoot/UIView" ).SendMessage( "CarRunStart" );
	}

	private void OnJumpingSkillEnd()
	{
		Debug.Log( ">>>>>>>>>>>>>>>>>>>>>End" );
	}	

	private void AnimationSpeedControll( float speed )
	{
		// The event's float becomes the Animator playback multiplier: 0.5 halves playback, and 0
		// freezes the clip so no further events fire from it.
		GetComponent<Animator>().speed = speed;
	}
	#endregion
}
