/*
 * When the activity indicator can start, this builds a limit-break select model from the event's
 * parameter and dispatches it as GarageMachineLimitSelect. If StartActiveIndicator returns false,
 * the event is dropped without building or dispatching anything.
 */
using strange.extensions.command.impl;

using UnityEngine;
namespace BrateRel.vt.root
{

    public class GarageLimitMachineCommand : EventCommand
    {
        [Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        public override void Execute()
        {
            if (NavigationDialogUtils.StartActiveIndicator(contextView.GetComponent<MonoBehaviour>()))
			{
                Retain();
                // The cast throws if the data is not a LimitBreakSelectParam.
                LimitBreakSelectParam param = (LimitBreakSelectParam)evt.data;
                LimitBreakSelectModel model = service.SetGarageLimitSelectModel(param);
                service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageMachineLimitSelect, model);
                Release();
            }
        }
    }

}
