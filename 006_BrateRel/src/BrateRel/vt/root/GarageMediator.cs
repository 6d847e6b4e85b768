/*
 * Sits between the garage's main view and the garage service and commands. Two service events fill
 * the view: the garage model on entry, and a slot's part list. Each view button event is
 * re-dispatched on the mediator's dispatcher as the matching GarageMediaCmdEvent, with two
 * exceptions: HomeBack becomes HomeSceneEvent.BackHomeScene, and the sound keys keep their
 * strings. Entering the garage also stores the editable deck in HomeManageSingleton, which is the
 * state the view's part changes later write into.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Connects the garage's main view to the garage commands: shows the garage and a slot's
    /// change list when the commands answer, and passes the view's buttons on as command events.
    /// </summary>
    public class GarageMediator : EventMediator
    {
        [Inject]
        public GarageView view { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        public override void OnRegister()
        {
            // init must run first, because it looks up the change-list container and the hold
            // counter that InitGaragePartsSelectViewData and ClearPartsList rely on.
            view.init();
            UpdateListeners(true);
        }

        public override void OnRemove()
        {
            UpdateListeners(false);
        }

        /// <summary>
        /// The add and remove branches list the same twelve pairs; a pair left out of the remove
        /// branch keeps its handler registered after this mediator is removed.
        /// </summary>
        private void UpdateListeners(bool value)
        {
            if (value)
            {
                service.dispatcher.AddListener(GarageCmdMediaEvent.GarageView, InitGarageView);
                service.dispatcher.AddListener(GarageCmdMediaEvent.GaragePartsSelectView, InitPartsSelectView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GarageMachineSelectView, OnMachineSelectView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GaragePartsSelectView, OnPartsSelectView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GaragePartsListView, OnPartsListView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GarageLibraryView, OnLibraryView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GarageMissionView, OnMissionView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GaragePartDetailView, OnPartDetailView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GarageDeckChange, OnDeckChange);
                view.dispatcher.AddListener(HomeEvent.HomeBack, OnBackHome);
                view.dispatcher.AddListener("PlaySE", OnPlaySE);
                view.dispatcher.AddListener("PlayVoice", OnPlayVoice);
            }
            else
            {
                service.dispatcher.RemoveListener(GarageCmdMediaEvent.GarageView, InitGarageView);
                service.dispatcher.RemoveListener(GarageCmdMediaEvent.GaragePartsSelectView, InitPartsSelectView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageMachineSelectView, OnMachineSelectView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GaragePartsSelectView, OnPartsSelectView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GaragePartsListView, OnPartsListView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageLibraryView, OnLibraryView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageMissionView, OnMissionView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GaragePartDetailView, OnPartDetailView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GarageDeckChange, OnDeckChange);
                view.dispatcher.RemoveListener(HomeEvent.HomeBack, OnBackHome);
                view.dispatcher.RemoveListener("PlaySE", OnPlaySE);
                view.dispatcher.RemoveListener("PlayVoice", OnPlayVoice);
            }
        }

        /// <summary>
        /// Entering the garage: home is hidden and the deck to edit starts as a copy of the car.
        /// </summary>
        private void InitGarageView(IEvent evt)
        {
            GarageModel model = (GarageModel)evt.data;
            // The deck is kept on the singleton because GarageView's OnPartsChangeButton and
            // OnPartsSelect read and edit homeCarGarageChangeInfo directly instead of taking it as
            // a parameter.
            HomeManageSingleton.Instance().homeCarGarageChangeInfo = new HomeCarInfo(model.carModelInfo.carInfo);
            // Home's objects are hidden before the view call below shows the garage canvas over
            // home.
            HomeManageSingleton.Instance().setHomeObjectShow(false);
            view.InitGarageViewData(HomeManageSingleton.Instance().homeCarGarageChangeInfo);
        }

        private void InitPartsSelectView(IEvent evt)
        {
            view.InitGaragePartsSelectViewData((GaragePartsSelectModel)evt.data);
        }

        /// <summary>
        /// No payload: the button carries none, and Strange's dispatcher accepts a parameterless
        /// callback, so the command event goes out with no data.
        /// </summary>
        private void OnMachineSelectView()
        {
            dispatcher.Dispatch(GarageMediaCmdEvent.GarageMachineSelectView);
        }

        private void OnPartsSelectView(IEvent evt)
        {
            // The view's payload is a DeckPartsChange holding the slot type and its current part,
            // or an empty DeckParts when the slot is empty; it is forwarded unchanged.
            dispatcher.Dispatch(GarageMediaCmdEvent.GaragePartsSelectView, evt);
        }

        private void OnPartsListView()
        {
            dispatcher.Dispatch(GarageMediaCmdEvent.GaragePartsListView);
        }

        private void OnLibraryView()
        {
            dispatcher.Dispatch(GarageMediaCmdEvent.GarageLibraryView);
        }

        private void OnMissionView()
        {
            dispatcher.Dispatch(GarageMediaCmdEvent.GarageMissionView);
        }

        private void OnPartDetailView(IEvent evt)
        {
            dispatcher.Dispatch(GarageMediaCmdEvent.GaragePartDetailView, evt);
        }

        private void OnDeckChange(IEvent evt)
        {
            // GarageView sends this with "1" only after it has replaced the slot's part in
            // homeCarGarageChangeInfo, so the edit always comes before the save request.
            dispatcher.Dispatch(GarageMediaCmdEvent.GarageDeckChange, evt);
        }

        private void OnBackHome(IEvent evt)
        {
            // The view's back button sends HomeEvent.HomeBack carrying HomeSceneEvent.LoadNone;
            // here it is re-keyed to the scene event BackHomeScene and that event is passed on.
            dispatcher.Dispatch(HomeSceneEvent.BackHomeScene, evt);
        }

        private void OnPlaySE(IEvent evt)
        {
            dispatcher.Dispatch("PlaySE", evt);
        }

        private void OnPlayVoice(IEvent evt)
        {
            dispatcher.Dispatch("PlayVoice", evt);
        }
    }
}
