/*
 * Handles the event that ends a race: it stores the event's PlayResultModel on the shared
 * PlayManageSingleton, deactivates the UIContextRoot object, then dispatches
 * RootEvent.LoadLeveScene with "GameResult".
 */
namespace BrateRel.vt.root
{
    using strange.extensions.command.impl;
    using strange.extensions.context.api;
    using UnityEngine;

	public class GameResultCommand: EventCommand
	{
		public GameResultCommand()
		{
		}

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IPlayService server { get; set; }

        public override void Execute ()
        {
            Retain ();

            // The cast throws InvalidCastException if the payload is not a PlayResultModel; a null
            // payload is stored as null.
            PlayResultModel prm = (PlayResultModel)evt.data;
            PlayManageSingleton.Instance().PlayManageResult = prm;

            // The UI is hidden before the scene load is dispatched, so it is already inactive when
            // loading starts.
            setOtherObjectHidden();

            dispatcher.Dispatch(RootEvent.LoadLeveScene, "GameResult");

            Release ();
        }

        /// <summary>
        /// Set other object hidden
        /// </summary>
        private void setOtherObjectHidden()
        {
            ComponentUtils.SetActiveGameobject (GameObject.Find("UIContextRoot"), false);
        }


	}
}
