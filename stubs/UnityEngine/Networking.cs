// Stand-in for the Unity engine: WWW and WWWForm doing real HTTP with System.Net.Http (a request
// runs on the thread pool; the frame loop polls isDone).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        private static readonly System.Net.Http.HttpClient http = new System.Net.Http.HttpClient();
        private readonly Task task;
        private byte[] data;
        private string errorText;
        private Dictionary<string, string> headers = new Dictionary<string, string>();

        public WWW(string url) : this(url, null, (Dictionary<string, string>)null)
        {
        }

        public WWW(string url, byte[] postData, Hashtable headers) : this(url, postData, ToDictionary(headers))
        {
        }

        // Non-null post data makes a POST; the Content-Type comes from the headers.
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            Dictionary<string, string> requestHeaders = headers ?? new Dictionary<string, string>();
            task = Task.Run(() => Send(url, postData, requestHeaders));
        }

        private static Dictionary<string, string> ToDictionary(Hashtable table)
        {
            if (table == null)
            {
                return null;
            }
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (DictionaryEntry e in table)
            {
                result[e.Key.ToString()] = e.Value == null ? string.Empty : e.Value.ToString();
            }
            return result;
        }

        private async Task Send(string requestUrl, byte[] postData, Dictionary<string, string> requestHeaders)
        {
            try
            {
                using (HttpRequestMessage request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, requestUrl))
                {
                    if (postData != null)
                    {
                        request.Content = new ByteArrayContent(postData);
                        string type;
                        if (!requestHeaders.TryGetValue("Content-Type", out type))
                        {
                            type = "application/x-www-form-urlencoded";
                        }
                        request.Content.Headers.TryAddWithoutValidation("Content-Type", type);
                    }
                    foreach (KeyValuePair<string, string> h in requestHeaders)
                    {
                        if (!string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                        {
                            request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                    }
                    using (HttpResponseMessage response = await http.SendAsync(request).ConfigureAwait(false))
                    {
                        Dictionary<string, string> received = new Dictionary<string, string>();
                        received["STATUS"] = "HTTP/" + response.Version.Major + "." + response.Version.Minor + " "
                            + (int)response.StatusCode + " " + response.ReasonPhrase;
                        foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers)
                        {
                            received[h.Key] = string.Join(", ", h.Value);
                        }
                        foreach (KeyValuePair<string, IEnumerable<string>> h in response.Content.Headers)
                        {
                            received[h.Key] = string.Join(", ", h.Value);
                        }
                        data = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        headers = received;
                        if (!response.IsSuccessStatusCode)
                        {
                            errorText = (int)response.StatusCode + " " + response.ReasonPhrase;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Exception inner = e;
                while (inner.InnerException != null)
                {
                    inner = inner.InnerException;
                }
                errorText = inner.Message;
                data = new byte[0];
            }
        }

        public bool isDone { get { return task.IsCompleted; } }
        public string error { get { return isDone ? errorText : null; } }
        public byte[] bytes { get { return isDone && data != null ? data : new byte[0]; } }

        public string text { get { return TextAsset.Utf8Text(bytes); } }

        public Dictionary<string, string> responseHeaders
        {
            get { return isDone ? headers : new Dictionary<string, string>(); }
        }

        /// <summary>
        /// Nothing is stopped here and a running request goes on, unlike Unity, whose Dispose
        /// aborts a download still in progress.
        /// </summary>
        public void Dispose()
        {
        }
    }

    // Binary data is sent as multipart/form-data; a form without any is url-encoded (and empty).
    public class WWWForm
    {
        private class Field
        {
            public string name;
            public byte[] content;
            public string fileName;
            public string mimeType;
        }

        private readonly List<Field> fields = new List<Field>();
        private readonly string boundary;
        private bool multipart;

        public WWWForm()
        {
            StringBuilder sb = new StringBuilder();
            System.Random r = new System.Random();
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            for (int i = 0; i < 40; i++)
            {
                sb.Append(chars[r.Next(chars.Length)]);
            }
            boundary = sb.ToString();
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            multipart = true;
            fields.Add(new Field
            {
                name = fieldName,
                content = contents ?? new byte[0],
                fileName = fileName ?? fieldName + ".dat",
                mimeType = mimeType ?? "application/octet-stream"
            });
        }

        public Dictionary<string, string> headers
        {
            get
            {
                Dictionary<string, string> h = new Dictionary<string, string>();
                h["Content-Type"] = multipart ? "multipart/form-data; boundary=\"" + boundary + "\"" : "application/x-www-form-urlencoded";
                return h;
            }
        }

        public byte[] data
        {
            get
            {
                MemoryStream body = new MemoryStream();
                if (!multipart)
                {
                    return body.ToArray();
                }
                foreach (Field f in fields)
                {
                    Write(body, "--" + boundary + "\r\n");
                    Write(body, "Content-Disposition: form-data; name=\"" + f.name + "\"; filename=\"" + f.fileName + "\"");
                    Write(body, "\r\nContent-Type: " + f.mimeType + "\r\n\r\n");
                    body.Write(f.content, 0, f.content.Length);
                    Write(body, "\r\n");
                }
                Write(body, "--" + boundary + "--\r\n");
                return body.ToArray();
            }
        }

        private static void Write(Stream s, string text)
        {
            byte[] b = Encoding.UTF8.GetBytes(text);
            s.Write(b, 0, b.Length);
        }
    }
}
