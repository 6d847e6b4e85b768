namespace IAPLib.vt.root
{
    /// <summary>
    /// Outcome of the billing library's start-up.
    /// </summary>
    public enum IAPInitializeStatus
    {
        SUCCESS,
        SUCCESS_WITH_ERRORS,
        CRITICAL_ERROR
    }
}
