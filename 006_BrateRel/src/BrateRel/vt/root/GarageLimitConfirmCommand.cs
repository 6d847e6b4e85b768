/*
 * Checks a limit-break selection and dispatches either an error model or a confirm model built by
 * the garage service.
 */
using strange.extensions.command.impl;
using LitJson;
using UnityEngine;
namespace BrateRel.vt.root
{

    public class GarageLimitConfirmCommand : EventCommand
    {
        [Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IGarageMainService service { get; set; }

        public override void Execute()
        {
            Retain();
            LimitBreakSelectParam param = (LimitBreakSelectParam)evt.data;
            // A selection type of none, or an empty base or material id, yields error code 111
            // instead of a service call. Only an exact empty string counts as empty here.
            if (param.type == LimitSelectType.none || param.BaseUniqueId == string.Empty || param.MaterialUniqueId == string.Empty)
            {
                GarageErroSelectModel model = new GarageErroSelectModel();
                model.ErroCode = 111;
                service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageMachineLimitError, model);
            }
            else
            {
                // Reached only when the type is set and both ids are non-empty.
                LimitBreakConfirmModel confirmModel = service.SetGarageLimitConfirmModel(param);
                service.dispatcher.Dispatch(GarageCmdMediaEvent.GarageMachineLimitConfirm, confirmModel);
            }
            Release();
        }
    }

}
