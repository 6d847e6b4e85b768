namespace BrateRel.vt.root
{
    /// <summary>
    /// Events the garage commands send to the garage mediators with the model to show.
    /// </summary>
    public enum GarageCmdMediaEvent
    {
        GarageView,
        GarageMachineSelectView,
        GaragePartsSelectView,
        GaragePartsListView,
        GarageMachineDetailView,
        GaragePartDetailView,
        GaragePartComposeView,
        GarageComposeConfirmView,
        GaragePartComposeResult,
        GarageMachineComposeView,
        GarageMachineComposeConfiorm,
        GarageMachineComposeResult,
        GarageMachineLimitSelect,
        GarageMachineLimitConfirm,
        GarageMachineLimitError,
        GarageMachineLimitResult,
        GarageSaleView,
        GarageSaleSuccess,
        GarageLibraryView,
        GarageMissionView,
        GarageMissionResultView
    }
}
