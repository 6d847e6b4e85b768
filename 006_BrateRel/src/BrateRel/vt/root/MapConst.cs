namespace BrateRel.vt.root
{
    /// <summary>
    /// Names of the map and event sprites in their bundles.
    /// </summary>
    public static class MapConst
    {
        public const string EventName = "EventName";
        public const string EventMap = "EventMap";
    }
}
