namespace BrateRel.vt.root
{
    /// <summary>
    /// The gacha tab a draw belongs to: Normal is paid in gold, Premium and Limit (the limited-time
    /// event gacha) in stars. Sent to the server as the draw's type.
    /// </summary>
    public enum GachaTypeEnum
    {
        Normal,
        Premium,
        Limit
    }
}
