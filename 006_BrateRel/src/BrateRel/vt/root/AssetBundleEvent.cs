namespace BrateRel.vt.root
{
    /// <summary>
    /// End of an asset bundle download phase, dispatched by the bundle service.
    /// </summary>
    public enum AssetBundleEvent
    {
        GetAssetBundleSuccess,
        GetAssetBundleFaild,
        GetGachaAndInboxSuccess,
        GetGachaAndInboxFaild,
        GetAssetMapSuccess,
        GetAssetMapFaild
    }
}
