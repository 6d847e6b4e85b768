namespace Ralbenor
{
    /// <summary>
    /// Error code of a plugin reply; a code outside the known ones reads as INTERNAL.
    /// </summary>
    public enum RalbenorError
    {
        RALBENOR_ERROR_NONE = 0,
        RALBENOR_ERROR_INTERNAL = 1
    }
}
