namespace BrateRel.vt.root
{
    /// <summary>
    /// Results of the server requests, dispatched by DataMainService with the reply text or the
    /// status code.
    /// </summary>
    public enum DataLoadEvent
    {
        SetDateResultSuccess,
        SetDateResultFaild,
        GetDateResultSuccess,
        GetDateResultFaild,
        RegisterUserSuccess,
        RegisterUserFaild
    }
}
