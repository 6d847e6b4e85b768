/*
 * Connects a CarItemView to the global event flow. On registration it subscribes to the game-play
 * update and to the view's item-pickup sound event, and on removal it unsubscribes both before the
 * view clears its lists. Pickups become PlaySE requests with a sound id chosen by item type, and
 * movement updates reach the view on even frames only.
 */
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BrateRel.vt.root
{
    public class CarItemMediator : EventMediator
    {
        [Inject]
        public CarItemView view { get; set; }

        public override void OnRegister()
        {
            UpdateListeners(true);
        }

        public override void OnRemove()
        {
            UpdateListeners(false);
            // Listeners are removed first, so no update can run against lists that are being
            // cleared.
            view.unInit();
        }

        /// <summary>
        /// A single flag drives both adding and removing, which keeps subscription and
        /// unsubscription symmetric.
        /// </summary>
        void UpdateListeners(bool value)
        {
            dispatcher.UpdateListener(value, GameEvent.GAME_PLAY_UPDATE, onGameUpdate);

            if (value)
            {
                view.dispatcher.AddListener("Car_GetSmallItemSE", OnGetItemSE);
            }
            else
            {
                view.dispatcher.RemoveListener("Car_GetSmallItemSE", OnGetItemSE);
            }
        }

        private void OnGetItemSE(IEvent evt)
        {
            // The event data must be a boxed int, because unboxing to any other type throws before
            // the enum cast.
            var eItemType = (ItemType)(int)evt.data;
            switch (eItemType)
            {
                case ItemType.Medal:
                    dispatcher.Dispatch("PlaySE", "SE006");
                    break;
                case ItemType.Battery:
                    dispatcher.Dispatch("PlaySE", "SE005");
                    break;
                case ItemType.Magnet:
                    dispatcher.Dispatch("PlaySE", "SE004");
                    break;
                // Other item types play no sound.
                default:
                    break;
            }
        }

        void onGameUpdate()
        {
            // Only even frames run the update. For example, frames 100 and 102 update while 101 is
            // skipped, which halves the movement update rate.
            if (Time.frameCount % 2 == 0)
            {
                view.onMoveUpdate();
            }
        }
    }
}
