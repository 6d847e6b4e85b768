using UnityEngine;
using strange.extensions.mediation.impl;

namespace BrateRel.vt.root
{
	/// <summary>
	/// The tutorial's managing view: it lives with the tutorial's context view through the tutorial
	/// race and holds the race's pause and replay buttons. Tutorial is true while the tutorial race
	/// runs (TutorialPlayCommand sets it; the race result ends it).
	/// </summary>
	public class TutorialManageView : EventView
	{
		public static bool Tutorial;

		public GameObject pauseButton;
		public GameObject replayButton;

		internal void init()
		{
			pauseButton.SetActive(false);
			replayButton.SetActive(false);
		}

		public void OnPause()
		{
			pauseButton.SetActive(false);
			replayButton.SetActive(true);
			dispatcher.Dispatch(TutorialViewMediaEvent.PauseCommand);
		}

		public void OnReplay()
		{
			replayButton.SetActive(false);
			dispatcher.Dispatch(TutorialViewMediaEvent.RepalyCommand);
		}

		/// <summary>
		/// The fixed step of the tutorial race: nothing of this view moves with physics.
		/// </summary>
		internal void UpdateGame()
		{
		}

		/// <summary>
		/// Each frame of the running race: the pause button shows while the race runs.
		/// </summary>
		internal void UpdatePlay()
		{
			if (!pauseButton.activeSelf)
			{
				pauseButton.SetActive(true);
			}
		}
	}
}
