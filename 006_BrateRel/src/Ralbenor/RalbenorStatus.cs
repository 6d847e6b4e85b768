namespace Ralbenor
{
    /// <summary>
    /// Status code of a plugin reply; a code outside the known ones reads as OTHER.
    /// </summary>
    public enum RalbenorStatus
    {
        RALBENOR_STATUS_SUCCESS = 0,
        RALBENOR_STATUS_OTHER = 1
    }
}
