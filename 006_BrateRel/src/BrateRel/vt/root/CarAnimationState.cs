namespace BrateRel.vt.root
{
    /// <summary>
    /// The car's trick animation states, played by name.
    /// </summary>
    public enum CarAnimationState
    {
        TrickSoft,
        TrickMid
    }
}
