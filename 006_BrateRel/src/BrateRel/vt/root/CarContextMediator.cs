/*
 * Joins the car view's dispatcher to the context-wide dispatcher. On registration the mediator
 * listens for frame updates and Car_ModelInit on the context. It also listens to the view's four
 * sound requests and passes each on to the context as a named sound event. OnRemove removes the
 * same set of listeners, so no handler outlives the view. Each game update moves the cars, and
 * after 180 updates it plays one voice cue.
 */
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.command.api;
using strange.extensions.command.impl;

using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;

namespace BrateRel.vt.root
{
	public class CarContextMediator : EventMediator
	{
		public CarContextMediator()
		{
		}

		[Inject]
		public CarContextView view { get; set; }

		#region IViewMediator implementation
		public override void OnRegister ()
		{
			UpdateListeners (true);
		}

		public override void OnRemove ()
		{
			UpdateListeners (false);
		}
		#endregion

		private void UpdateListeners(bool value)
		{
			// UpdateListener adds or removes by the flag, so only the other listeners need the
			// explicit branch below.
			dispatcher.UpdateListener(value, GameEvent.GAME_PLAY_UPDATE, OnGameUpdate);
            if (value) {
                dispatcher.AddListener(CarEvent.Car_ModelInit, OnCarModelInit); 

				view.dispatcher.AddListener(CarEvent.Car_StartVoice, OnCarStartVoice);
				view.dispatcher.AddListener(CarEvent.Car_PlaySE, OnGamePlaySE);
				view.dispatcher.AddListener(CarEvent.Car_PlayVoice, OnGamePlayVoice);
				view.dispatcher.AddListener(CarEvent.Car_StopSE, OnGameStopeSE);
            }else {
                dispatcher.RemoveListener(CarEvent.Car_ModelInit, OnCarModelInit);

				view.dispatcher.RemoveListener(CarEvent.Car_StartVoice, OnCarStartVoice);
				view.dispatcher.RemoveListener(CarEvent.Car_PlaySE, OnGamePlaySE);
				view.dispatcher.RemoveListener(CarEvent.Car_PlayVoice, OnGamePlayVoice);
				view.dispatcher.RemoveListener(CarEvent.Car_StopSE, OnGameStopeSE);
            }
		}

        /// <summary>
        /// The CarModel arrives from CarStartCommand as the event data; the same model also sets up
        /// the NPC car in EventNPC mode.
        /// </summary>
        private void OnCarModelInit(IEvent evt)
        {
            // set model data.
            var carModel = (CarModel)evt.data;
            view.InitCarModel(carModel);
        
            if (PlayManageSingleton.Instance().playModelType == PlayModelType.EventNPC)
            {
                view.InitNPCModel(carModel);
            }

        }


		#region handle by view's event (sound play)
		private void OnCarStartVoice()
		{
			dispatcher.Dispatch("LoopSE", "SE001");
			dispatcher.Dispatch("PlaySE", "SE012-2");
		}

		private void OnGamePlaySE(IEvent evt)
		{
			dispatcher.Dispatch("PlaySE", (string)evt.data);
		}

		private void OnGamePlayVoice(IEvent evt)
		{
			dispatcher.Dispatch("PlayVoice", (string)evt.data);
		}

		private void OnGameStopeSE()
		{
			dispatcher.Dispatch ("StopSE");
		}
		#endregion


		/// <summary>
		/// Counts game updates up to a cap. It lives as long as the mediator and is never reset.
		/// </summary>
		private int startCount = 0;
		void OnGameUpdate()
		{
			// 固定update
			if (view.carMainView != null) {
				// Movement is skipped until the view has a main car view.
				view.MoveUpdate ();
			}
			// Trace: the 180th update brings the counter to 180 and dispatches "047". The 181st
			// still passes the check and raises it to 181, and every later call skips the block,
			// so the cue plays exactly once.
			if (startCount <= 180) {
				startCount++;
				if (startCount == 180) {
					dispatcher.Dispatch("PlayVoice", "047");
				}
			}
		}
	}
}
