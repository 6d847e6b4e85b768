namespace BrateRel.vt.root
{
    /// <summary>
    /// Which scrolling list of the garage the arrows of GarageBaseView move.
    /// </summary>
    public enum GarageListType
    {
        None,
        CommonMainSelect,
        PartsComposeMatSelect,
        CarSelect,
        CarSaleSelect,
        CarMainComposeSelect,
        CarMatComposeSelect
    }
}
