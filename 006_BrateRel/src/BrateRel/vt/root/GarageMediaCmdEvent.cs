namespace BrateRel.vt.root
{
    /// <summary>
    /// Events the garage mediators send to the garage commands (GarageView comes from home and the
    /// gacha, bridged; GarageDeckChange saves the deck with "0" machine or "1" part).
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
        GarageMissionChangeView,
        GarageMissionView,
        GarageMachineSelectView,
        GaragePartsSelectView,
        GaragePartsListView,
        GarageLibraryView,
        GarageMachineComposeView,
        GarageDeckChange
    }
}
