/*
 * Returns the player to the home scene. It reads which scene they came from out of the event
 * payload and tears down that scene's objects. It then shows the home objects again and dispatches
 * a matching HomeInitEvent on the home service's dispatcher. Execute retains the command, and each
 * of the three Show methods calls Release only after its dispatch, so the command stays alive
 * through the teardown.
 */
using strange.extensions.context.api;
using strange.extensions.command.impl;
using UnityEngine;
using strange.extensions.mediation.impl;


namespace BrateRel.vt.root
{
    public class BackHomeCommand : EventBaseCommand
    {
        /// <summary>
        /// Kept as a field so that ShowBackHomeFromGarage can forward the original scene value as
        /// the payload of its dispatch.
        /// </summary>
        HomeSceneEvent fromScene;

        public BackHomeCommand ()
        {
        }
        
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public
        GameObject contextView
        {
            get;
            set;
        }
        
        [Inject]
        public IHomeService service
        {
            get;
            set;
        }
        
        public override void Execute ()
        {
            Retain ();
            fromScene = (HomeSceneEvent)evt.data;
            // LoadNone and LoadNoneToGacha share the garage path, and fromScene is passed along so
            // that listeners can still tell them apart; any other payload value runs no branch.
            if ((fromScene == HomeSceneEvent.LoadNone) || (fromScene == HomeSceneEvent.LoadNoneToGacha))
            {
                ShowBackHomeFromGarage ();
            }
            else if (fromScene == HomeSceneEvent.LoadShopScene)
            {
                ShowBackHomeFromShop ();
            }
            else if (fromScene == HomeSceneEvent.LoadGachaScene)
            {
                ShowBackHomeFromGacha();
            }

        }

        void ShowBackHomeFromShop ()
        {
            // The shop root is found by its object name and destroyed immediately rather than at
            // frame end, so it is gone before the home objects are shown again.
            GameObject.DestroyImmediate (GameObject.Find ("ShopContextRoot"));
            HomeManageSingleton.Instance ().setHomeObjectShow (true);

            service.dispatcher.Dispatch (HomeInitEvent.HomeBackDataFromShop, null);
            Release();
        }

        void ShowBackHomeFromGarage ()
        {
            // The static request flag on HomeBaseView is cleared before the home view becomes
            // visible again.
            HomeBaseView.DbRequestIng = false;

            // Garage teardown runs only when the static garage canvas exists. The car model
            // reference is nulled after DestroyImmediate so that later code does not hold a
            // destroyed object.
            if (RootBaseModel.GarageCanvas != null)
            {
                RootBaseModel.GarageCanvas.SetActiveTransform (false);
                RootBaseModel.GarageUICamera.SetActiveTransform (false);
                GameObject.DestroyImmediate (HomeManageSingleton.Instance ().HomeCarModelGb);
                HomeManageSingleton.Instance ().HomeCarModelGb = null;
                HomeManageSingleton.Instance ().GarageCarChange.Reset ();
            }



            HomeManageSingleton.Instance ().setHomeObjectShow (true);
            service.dispatcher.Dispatch (HomeInitEvent.HomeBackDataFromGarage,fromScene);
            Release();
        }

        void ShowBackHomeFromGacha ()
        {
            // Same teardown pattern as the shop path, applied to the gacha root object.
            GameObject.DestroyImmediate (GameObject.Find ("GachaContextRoot"));
            HomeManageSingleton.Instance ().setHomeObjectShow (true);

            service.dispatcher.Dispatch (HomeInitEvent.HomeBackDataFromGacha, null);
            Release();
        }


    }
}
