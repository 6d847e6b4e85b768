namespace BrateRel.vt.root
{
    /// <summary>
    /// Events the garage mediators send to the garage commands.
    /// </summary>
    public enum GarageMediaCmdEvent
    {
        GarageView,
        GaragePartDetailView,
        GarageMachineDetailView,
        GaragePartComposeView,
        GarageComposeConfirmView,
        GaragePartComposeUpdate,
        GarageMachineComposeConfirmView,
        GarageMachineComposeUpdate,
        GarageMachineLimitSelect,
        GarageMachineLimitConfirm,
        GarageMachineLimitUpdate,
        GarageSaleView,
        GarageSaleUpdate,
        GarageMissionUpdateView,
        GarageMissionChangeView
    }
}
