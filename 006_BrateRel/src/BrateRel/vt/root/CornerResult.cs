namespace BrateRel.vt.root
{
    /// <summary>
    /// The judgement of a corner tap, from the tap's distance to the corner mark (CornerConst
    /// tiers).
    /// </summary>
    public enum CornerResult
    {
        PERFECT,
        GREAT,
        GOOD,
        BAD,
        MISS
    }
}
