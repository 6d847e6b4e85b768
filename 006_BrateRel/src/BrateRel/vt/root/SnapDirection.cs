namespace BrateRel.vt.root
{
    /// <summary>
    /// The axis a ScrollRectSnap snaps along.
    /// </summary>
    public enum SnapDirection
    {
        Horizontal,
        Vertical
    }
}
