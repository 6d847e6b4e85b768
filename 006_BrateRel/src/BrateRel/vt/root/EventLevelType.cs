namespace BrateRel.vt.root
{
    /// <summary>
    /// Difficulty level of an event course; sent by the server as its int value.
    /// </summary>
    public enum EventLevelType
    {
        Normal
    }
}
