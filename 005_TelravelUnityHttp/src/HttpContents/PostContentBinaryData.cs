/*
 * Holds one binary form field for MultipartFormDataHttpContent: a field name plus content bytes,
 * and optionally a file name and MIME type. The shorter constructors pass null for the values they
 * omit.
 */
using System;
using Telravel.Core.Extensions;

namespace Telravel.Unity.Http.HttpContents
{
    public struct PostContentBinaryData
    {
        public PostContentBinaryData(String fieldName, byte[] content, String fileName, String mimeType)
            : this()
        {
            // Only the field name is checked; content, file name and MIME type may be null.
            fieldName.ThrowIfNullOrWhiteSpace("fieldName");

            FieldName = fieldName;
            Content = content;
            FileName = fileName;
            MimeType = mimeType;
        }

        public PostContentBinaryData(String fieldName, byte[] content, String fileName)
            : this(fieldName, content, fileName, null)
        {
        }

        public PostContentBinaryData(String fieldName, byte[] content)
            : this(fieldName, content, null, null)
        {
        }

        public bool IsValid
        {
            // A default-constructed struct has a null FieldName, so IsValid tells it apart from
            // values built through the constructors, which check fieldName first.
            get { return FieldName != null; }
        }

        public String FieldName { get; private set; }
        public byte[] Content { get; private set; }
        public String FileName { get; private set; }
        public String MimeType { get; private set; }
    }
}
