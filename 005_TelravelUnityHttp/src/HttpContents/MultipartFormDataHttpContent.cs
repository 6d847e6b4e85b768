/*
 * Builds a multipart/form-data request body by adding each PostContentBinaryData part to a Unity
 * WWWForm. The form's content type and encoded bytes are captured once in the constructor, so
 * ContentType and Data return those same values on every read.
 */
using System;
using System.Collections.Generic;
using Telravel.Core.Extensions;
using Telravel.Http;
using Telravel.Unity.Core.Extensions;
using UnityEngine;

namespace Telravel.Unity.Http.HttpContents
{
    public class MultipartFormDataHttpContent : IHttpContent
    {
        private readonly string contentType;
        private readonly byte[] data;

        public MultipartFormDataHttpContent(params PostContentBinaryData[] parts)
            : this((IEnumerable<PostContentBinaryData>)parts)
        {
        }

        public MultipartFormDataHttpContent(IEnumerable<PostContentBinaryData> parts)
        {
            if (parts == null) throw new ArgumentNullException("parts");

            var form = new WWWForm();
            // Parts are added in enumeration order, and the sequence is enumerated only once.
            foreach (var part in parts)
            {
                form.AddBinaryData(part.FieldName, part.Content, part.FileName, part.MimeType);
            }

            contentType = form.GetContentType();
            // A blank content type stops construction, so any instance that exists has a non-blank
            // ContentType.
            if (contentType.IsNullOrWhiteSpace())
            {
                throw new InvalidOperationException("Unity has failed to determine content type.");
            }

            data = form.data;
        }

        public string ContentType
        {
            get { return contentType; }
        }

        public byte[] Data
        {
            get { return data; }
        }
    }
}
