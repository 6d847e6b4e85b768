namespace BrateRel.vt.root
{
    /// <summary>
    /// The confirm screen the player left for the shop (lacking gold); the garage closes its
    /// canvases when it is shown again.
    /// </summary>
    public enum GarageResetFromShop
    {
        None,
        FromPartsComposeConfirm,
        FromMachineComposeConfirm,
        FromMachineLimitConfirm
    }
}
