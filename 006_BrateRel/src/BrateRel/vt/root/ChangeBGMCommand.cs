/*
 * Passes the string carried by the triggering event to the injected sound model as the new
 * background music; Retain and Release bracket one synchronous call.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
    public class ChangeBGMCommand : EventCommand
    {

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public ISoundModel model { get; set; }

        public ChangeBGMCommand()
        {
        }

        public override void Execute()
        {
            Retain();
            model.ChangeBGM((string)evt.data);

            Release();
        }
    }
}
