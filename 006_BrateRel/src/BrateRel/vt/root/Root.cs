/*
 * The app's entry MonoBehaviour. It survives scene loads and creates the RootContext whose
 * bindings drive the rest of the game. It starts in LandscapeLeft and, after a short delay, allows
 * auto-rotation between the two landscape orientations only.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.context.impl;

namespace BrateRel.vt.root
{	
	/// <summary>
	/// アプリのルート
	/// </summary>
	public class Root : ContextView
	{
		RootContext rootContext;

		public Root():base()
		{
			
		}

		void Awake()
		{
			DontDestroyOnLoad (transform.gameObject);

			RootManageSingleton.Instance();
			HomeManageSingleton.Instance();
			PlayManageSingleton.Instance();
			
			// The typed reference is kept so that OnDestroy can call RootContext.unbind.
			context = rootContext =  new RootContext(this);

		}

		void Start()
		{
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			Screen.autorotateToPortrait = false;
			Screen.autorotateToPortraitUpsideDown = false;
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToLandscapeRight = true;
			StartCoroutine (screenSetting ());
		}

		/// <summary>
		/// 終了時
		/// </summary>
		protected override void OnDestroy()
		{
			// rootContext is only set in Awake, so teardown is skipped if Awake never ran. unbind
			// removes the cross-context and command bindings that mapBindings and
			// initsoundBindings added.
			if(rootContext != null)
			{
				base.OnDestroy ();
				rootContext.unbind ();
				Resources.UnloadUnusedAssets ();
			}
		}

		/// <summary>
		/// 回転解除
		/// </summary>
		/// <returns>The setting.</returns>
		private IEnumerator screenSetting()
		{
			yield return new WaitForSeconds (0.1f);
			Screen.orientation = ScreenOrientation.AutoRotation;
			Screen.autorotateToPortrait = false;
			Screen.autorotateToPortraitUpsideDown = false;
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToLandscapeRight = true;
		}
	}
}
