namespace BrateRel.vt.root
{
    /// <summary>
    /// The garage screen a detail, sale or compose request comes from; the detail and sale views
    /// go back to it when they close.
    /// </summary>
    public enum GarageDetailType
    {
        None,
        MachineChangeView,
        MachineSaleView,
        MachineMainCompose,
        MachineMatCompose,
        MachineLimitView,
        MachineLibaryView,
        PartsChangeView,
        PartsListView,
        PartsSellListView,
        PartsSaleView,
        PartsComposeView,
        PartsComposeSelectView,
        PartsLibaryView
    }
}
