namespace BrateRel.vt.root
{
    /// <summary>
    /// What an event course ranks its players by; sent by the server as its int value.
    /// </summary>
    public enum EventResultType
    {
        EventTotalDis,
        EventBestDis,
        EventBestTime,
        EventMaxSpeed,
        EventGold,
        EventCheckPoint,
        EventNPC
    }
}
