/*
 * Connects the mission view to the home service. Service events that carry a HomeMissionModel
 * redraw the list. Page and reward requests from the view are passed on through the mediator's own
 * dispatcher under HomeMissionEvent names. Listeners are added on register and removed on remove.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root{
    public class HomeMissionMediator : EventMediator{

       [Inject]   public HomeMissionView view { get; set; }
       [Inject] public IHomeService service { get; set; }

        public override void OnRegister(){

            UpdateListeners(true);
        }

        public override void OnRemove(){

            UpdateListeners(false);
        }

        /// <summary>
        /// true adds all four listeners and false removes the same four. RemoveListener only
        /// detaches them if it gets the same event keys and handler methods.
        /// </summary>
        private void UpdateListeners(bool value){
            if (value){
                service.dispatcher.AddListener(GarageCmdMediaEvent.GarageMissionView, InitMissionView);
                service.dispatcher.AddListener(GarageCmdMediaEvent.GarageMissionResultView, ResultMissionView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GarageMissionChangeView,PageingMissionView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GarageMissionUpdateView,UpadateMissionView);
            }else{
                service.dispatcher.RemoveListener(GarageCmdMediaEvent.GarageMissionView, InitMissionView);
                service.dispatcher.RemoveListener(GarageCmdMediaEvent.GarageMissionResultView, ResultMissionView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageMissionChangeView,PageingMissionView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageMissionUpdateView,UpadateMissionView);
            }
        }

		/// <summary>
		/// init runs before InitMissionView so that the view's canvas lookups exist before the list
		/// is drawn.
		/// </summary>
		private void InitMissionView(IEvent evt){
            HomeMissionModel temp = (HomeMissionModel)evt.data;
            view.init();
            view.InitMissionView(temp);
		}

        private void PageingMissionView(IEvent evt){
            int eventType = (int)evt.data;
            dispatcher.Dispatch(HomeMissionEvent.HomeMissionChangeView,eventType);
        }

        private void UpadateMissionView(IEvent evt){
            MissionUpdateModel eventType = (MissionUpdateModel)evt.data;
            dispatcher.Dispatch(HomeMissionEvent.HomeMissionUpdateView,eventType);
        }

		/// <summary>
		/// Redraws with the new model but skips view.init, so it relies on an earlier
		/// GarageMissionView event having already run it.
		/// </summary>
		private void ResultMissionView(IEvent evt){
			HomeMissionModel temp = (HomeMissionModel)evt.data;
			view.InitMissionView(temp);
		}

    }
}
