namespace Telravel.OpenAuth1
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The reply to a request: status, body and headers, or the status and the transport error.
    /// </summary>
    public class GenericHttpResponse
    {
        public GenericHttpResponse(int statusCode, string responseContent, IDictionary<string, string[]> responseHeaders)
        {
            this.StatusCode = statusCode;
            this.ResponseContent = responseContent;
            this.ResponseHeaders = responseHeaders ?? new Dictionary<string, string[]>();
        }

        public GenericHttpResponse(int statusCode, Exception exception)
            : this(statusCode, null, null)
        {
            this.Exception = exception;
        }

        public int StatusCode { get; private set; }
        public string ResponseContent { get; private set; }
        public IDictionary<string, string[]> ResponseHeaders { get; private set; }
        public Exception Exception { get; private set; }

        /// <summary>
        /// A 2xx status without a transport error.
        /// </summary>
        public bool IsSuccess
        {
            get { return this.Exception == null && this.StatusCode >= 200 && this.StatusCode < 300; }
        }
    }
}
