namespace BrateRel.vt.root
{
    /// <summary>
    /// Which button a draw came from: machine or parts, once or continuity (the multi draw), at the
    /// first-time price or the usual one; the normal (gold) gacha has its free, once and
    /// continuity draws.
    /// </summary>
    public enum DelicatePattern
    {
        MachineOnceFirst,
        MachineOnce,
        MachineContinuityFirst,
        MachineContinuity,
        PartsOnceFirst,
        PartsOnce,
        PartsContinuityFirst,
        PartsContinuity,
        NormalFree,
        NormalOnce,
        NormalContinuity
    }
}
