namespace BrateRel.vt.root
{
    /// <summary>
    /// Names of the map and event sprites in their bundles; the course's background sprite keys,
    /// the parallax speed and the fade of the background in a bonus section (distances from the
    /// section's start).
    /// </summary>
    public static class MapConst
    {
        public const string EventName = "EventName";
        public const string EventMap = "EventMap";

        public const string BackgroundKeyName_1 = "background_1";
        public const string BackgroundKeyName_2 = "background_2";
        public const string BackgroundKeyName_3 = "background_3";
        public const string BackgroundKeyName_4 = "background_4";

        public const float MapGroundMoveSpeedAlpha = 0.1f;

        public const float BonusAlpha = 2f;
        public const float BonusMapNodeChangeStartDis = 100f;
        public const float BonusMapNodeChangeOverDis = 300f;
        public const float BonusMapNodeRecoverStartDis = 800f;
        public const float BonusMapNodeLength = 1000f;
    }
}
