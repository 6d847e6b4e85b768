/*
 * Declares the dispatch keys of the garage views as one enum. The members have no explicit values,
 * so they number from zero in the order written.
 */
namespace BrateRel.vt.root
{
    /// <summary>
    /// Events the garage views (and the home view's mission button) send to their mediators.
    /// </summary>
    public enum GarageViewMediaEvent
    {
        GarageMachineSelectView,
        GaragePartsSelectView,
        GaragePartsListView,
        GarageLibraryView,
        GarageDeckChange,
        GarageMachineDetailView,
        GaragePartDetailView,
        GaragePartComposeView,
        GarageComposeConfirmView,
        GaragePartComposeUpdate,
        GarageMachineComposeSelect,
        GarageMachineComposeConfirmView,
        GarageMachineComposeUpdate,
        GarageMachineLimitSelect,
        GarageMachineLimitConfirm,
        GarageMachineLimitUpdate,
        GarageSaleView,
        GaragePartsSaleView,
        GarageSaleUpdate,
        /// <summary>
        /// The home screen's mission button also dispatches this key, but only when no request is
        /// running.
        /// </summary>
        GarageMissionView,
        GarageMissionChangeView,
        GarageMissionUpdateView
    }
}
