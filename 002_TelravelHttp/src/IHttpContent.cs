/*
 * Describes a request body as a media type string plus the raw bytes to send.
 */
namespace Telravel.Http
{
    public interface IHttpContent
    {
        string ContentType { get; }

        byte[] Data { get; }
    }
}
