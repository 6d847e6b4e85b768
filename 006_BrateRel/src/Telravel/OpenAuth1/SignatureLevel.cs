namespace Telravel.OpenAuth1
{
    /// <summary>
    /// What goes into the OAuth 1.0 signature of a request.
    /// </summary>
    public enum SignatureLevel
    {
        // No Authorization header is sent.
        NoSign,

        // Only the OAuth parameters (consumer key, access token, nonce, timestamp) are signed.
        AccessToken,

        // As AccessToken: the caller is known by its token alone.
        UserId,

        // The OAuth parameters and the parameters passed to Get are signed; the path's own query is not.
        SignParameters,

        // Everything, as RFC 5849 says: the query of the URL, the parameters passed to Get and the OAuth parameters.
        SignUrlAndBody
    }
}
