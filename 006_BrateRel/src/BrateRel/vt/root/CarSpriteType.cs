namespace BrateRel.vt.root
{
    /// <summary>
    /// Which sprite of a machine's bundle: its logo.
    /// </summary>
    public enum CarSpriteType
    {
        Logo
    }

    /// <summary>
    /// The finish a machine sprite is drawn with.
    /// </summary>
    public enum CarEffect
    {
        Effect_Plastic
    }
}
