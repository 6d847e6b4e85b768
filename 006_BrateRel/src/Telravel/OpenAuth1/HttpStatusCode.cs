namespace Telravel.OpenAuth1
{
    /// <summary>
    /// Status codes the game compares GenericHttpResponse.StatusCode with. The HTTP members carry
    /// their HTTP codes; the client-side members lie above 999, where no HTTP reply and no failed
    /// WWW request (-1) can reach them.
    /// </summary>
    public enum HttpStatusCode
    {
        OK = 200,
        BadRequest = 400,
        Unauthorized = 401,
        NotFound = 404,
        NotAcceptable = 406,
        Conflict = 409,

        // 426 Upgrade Required: the server refuses this app version.
        PleaseUpdateApp = 426,
        InternalError = 500,
        ServiceUnavailable = 503,

        ConnectFailure = 1001,
        RalbenorLoginFailed1 = 1002,
        RalbenorLoginFailed2 = 1003
    }
}
