namespace BrateRel.vt.root
{
    /// <summary>
    /// What a bonus drop of the result gives, by the name the server sends.
    /// </summary>
    public enum DropItemType
    {
        FreeStar,
        Gold,
        Flag,
        Parts
    }
}
