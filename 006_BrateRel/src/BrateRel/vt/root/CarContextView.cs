using strange.extensions.mediation.impl;

namespace BrateRel.vt.root
{
	public class CarContextView : CarContextViewBase
	{
		public CarContextView ()
		{
		}

		#region Sound play 
		/// <summary>
		/// Raises the car start sound event.
		/// </summary>
		public void OnCarStartSound()
		{
			dispatcher.Dispatch (CarEvent.Car_StartVoice);
		}

		/// <summary>
		/// Raises the play se event.
		/// </summary>
		/// <param name="se">Se.</param>
		public void OnPlaySE(string se)
		{
			dispatcher.Dispatch (CarEvent.Car_PlaySE, se);
		}

		/// <summary>
		/// Raises the play voice event.
		/// </summary>
		/// <param name="se">Se.</param>
		public void OnPlayVoice(string se)
		{
			dispatcher.Dispatch (CarEvent.Car_PlayVoice, se);
		}

		/// <summary>
		/// Raises the stop se event.
		/// </summary>
		public void OnStopSE()
		{
			dispatcher.Dispatch (CarEvent.Car_StopSE);
		}
		#endregion

        /// <summary>
        /// The NPC moves before the main car, and only in EventNPC mode. In that mode carNPCView
        /// must be set.
        /// </summary>
        internal void MoveUpdate()
        {
            if (PlayManageSingleton.Instance().playModelType == PlayModelType.EventNPC) {
                carNPCView.MoveNPCUpdate();
            }
            carMainView.MoveMainUpdate();
        }
	}
}
