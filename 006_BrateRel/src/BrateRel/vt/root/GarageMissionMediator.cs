/*
 * Mediates between GarageMissionView and the garage service for the mission list. Service events
 * fill or refresh the view, and the view's paging and reward-claim requests go out as command
 * events on the context dispatcher. Listeners are added on register and removed on removal, using
 * the same four pairs.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;


namespace BrateRel.vt.root {
    public class GarageMissionMediator : EventMediator {

        [Inject]
        public GarageMissionView view { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        public override void OnRegister() {
            UpdateListeners(true);
        }

        public override void OnRemove() {
            UpdateListeners(false);
        }

        private void UpdateListeners(bool value) {

            if (value) {
                service.dispatcher.AddListener(GarageCmdMediaEvent.GarageMissionView, InitMissionView);
                service.dispatcher.AddListener(GarageCmdMediaEvent.GarageMissionResultView, ResultMissionView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GarageMissionChangeView, PageingMissionView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GarageMissionUpdateView, UpadateMissionView);
            } else {
                service.dispatcher.RemoveListener(GarageCmdMediaEvent.GarageMissionView, InitMissionView);
                service.dispatcher.RemoveListener(GarageCmdMediaEvent.GarageMissionResultView, ResultMissionView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageMissionChangeView, PageingMissionView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageMissionUpdateView, UpadateMissionView);
            }
        }

        private void InitMissionView(IEvent evt) {

            GarageMissionModel temp = (GarageMissionModel)evt.data;
            // The first display calls view.init before filling the list; ResultMissionView below
            // refills it without init.
            view.init();
            view.InitMissionView(temp);
        }

        private void PageingMissionView(IEvent evt) {

            // The payload is the 1-based target page number from the view's paging; unboxing fails
            // on any non-int data.
            int index = (int)evt.data;
            dispatcher.Dispatch(GarageMediaCmdEvent.GarageMissionChangeView, index);
        }

        private void UpadateMissionView(IEvent evt) {

            MissionUpdateModel model = (MissionUpdateModel)evt.data;
            dispatcher.Dispatch(GarageMediaCmdEvent.GarageMissionUpdateView, model);
        }

        private void ResultMissionView(IEvent evt) {

            GarageMissionModel temp = (GarageMissionModel)evt.data;
            view.InitMissionView(temp);

            // After a reward claim, adds the model's presentNum to the profile's mail count, so
            // the mail badge can count up without another fetch.
            HomeManageSingleton.Instance().homeManageModel.profileInfo.mailCount += temp.presentNum;
        }

    }

}
