/*
 * Connects ComposeConfirmView to the rest of the app. It initializes the view on registration and
 * fills it when the garage service dispatches GarageComposeConfirmView. It also relays the view's
 * compose, sound and navigation events onto the mediator's own dispatcher. Listeners are added in
 * OnRegister and removed in OnRemove through one method, so both sets stay the same.
 */
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using System;

namespace BrateRel.vt.root
{
    public class ComposeConfirmMediator : EventMediator
    {

        [Inject]
        public ComposeConfirmView view { get; set; }


        [Inject]
        public IGarageMainService service { get; set; }

        public override void OnRegister()
        {
            view.init();
            UpdateListeners(true);
        }

        public override void OnRemove()
        {
            UpdateListeners(false);
        }

        /// <summary>
        /// true adds and false removes the same six listeners. A new listener has to go into both
        /// branches, or it stays registered after OnRemove.
        /// </summary>
        private void UpdateListeners(bool value)
        {
            if (value)
            {
                service.dispatcher.AddListener(GarageCmdMediaEvent.GarageComposeConfirmView, InitComposeConfirmView);
                view.dispatcher.AddListener(GarageViewMediaEvent.GaragePartComposeUpdate, OnPartComposeUpdate);
                view.dispatcher.AddListener("LoadHomeShop", OnShopStart);
                view.dispatcher.AddListener(HomeEvent.HomeBack, OnBackHome);
                view.dispatcher.AddListener("PlaySE", OnPlaySE);
                view.dispatcher.AddListener("PlayVoice", OnPlayVoice);
            }
            else
            {
                service.dispatcher.RemoveListener(GarageCmdMediaEvent.GarageComposeConfirmView, InitComposeConfirmView);
                view.dispatcher.RemoveListener(GarageViewMediaEvent.GaragePartComposeUpdate, OnPartComposeUpdate);
                view.dispatcher.RemoveListener("LoadHomeShop", OnShopStart);
                view.dispatcher.RemoveListener(HomeEvent.HomeBack, OnBackHome);
                view.dispatcher.RemoveListener("PlaySE", OnPlaySE);
                view.dispatcher.RemoveListener("PlayVoice", OnPlayVoice);
            }
        }

        private void OnPartComposeUpdate(IEvent evt)
        {
            // Forwards the whole event object as the payload, not evt.data.
            dispatcher.Dispatch(GarageMediaCmdEvent.GaragePartComposeUpdate, evt);
        }

        private void OnPlaySE(IEvent evt)
        {
            dispatcher.Dispatch("PlaySE", evt);
        }

        private void OnPlayVoice(IEvent evt)
        {
            dispatcher.Dispatch("PlayVoice", evt);
        }

        /// <summary>
        /// evt.data must be a GaragePartComposeModel, because any other payload fails the cast.
        /// </summary>
        private void InitComposeConfirmView(IEvent evt)
        {
            view.InitComposeConfirmView((GaragePartComposeModel)evt.data);
        }

        private void OnShopStart()
        {
            // Picks one of three voice ids with equal chance, since the integer Random.Range
            // excludes the upper bound 3. It then requests the shop scene.
            switch (UnityEngine.Random.Range(0, 3))
            {
                case 0:
                    dispatcher.Dispatch("PlayVoice", "020");
                    break;
                case 1:
                    dispatcher.Dispatch("PlayVoice", "021");
                    break;
                case 2:
                    dispatcher.Dispatch("PlayVoice", "022");
                    break;
            }
            dispatcher.Dispatch(HomeSceneEvent.LoadShopScene);
        }

        //メディエイターで遷移を管理する
        private void OnBackHome(IEvent evt)
        {
            // Shows the home objects again before requesting the home scene, and passes the
            // original event along.
            HomeManageSingleton.Instance().setHomeObjectShow(true);
            dispatcher.Dispatch(HomeSceneEvent.BackHomeScene, evt);
        }
    }
}
