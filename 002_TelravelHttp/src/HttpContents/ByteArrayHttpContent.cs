/*
 * Wraps a byte array supplied by the caller as request content. Its content type starts as a
 * generic binary type and can be changed after construction.
 */
namespace Telravel.Http.HttpContents
{
    public class ByteArrayHttpContent : IHttpContent
    {
        private readonly byte[] data;
        private string contentType = "application/octet-stream";

        public ByteArrayHttpContent(byte[] data)
        {
            // The array reference itself is kept, so any later change the caller makes to the
            // array shows up in Data.
            this.data = data;
        }

        public string ContentType
        {
            get
            {
                return this.contentType;
            }
            set
            {
                this.contentType = value;
            }
        }

        public byte[] Data
        {
            get
            {
                return this.data;
            }
        }
    }
}
