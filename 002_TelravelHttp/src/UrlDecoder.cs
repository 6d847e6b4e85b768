/*
 * Builds a decoded string from a mix of literal characters and raw bytes. Bytes collect in a byte
 * buffer until a character is added or the result is read. The whole run is then decoded with the
 * given encoding, so a multi-byte sequence added one byte at a time decodes as one character. Both
 * buffers are created on first use, with the same size.
 */
namespace Telravel.Http
{
    using System;
    using System.Text;

    // replaces HttpEncoder.UrlDecoder that uses GetChars(byte[],...) instead of GetChars(byte*,...)
    internal class UrlDecoder
    {
        private int byteBufferSize;
        /// <summary>
        /// Count of characters already stored in charBuffer; it is also the position where the next
        /// decode writes.
        /// </summary>
        private int numChars;
        private char[] charBuffer;
        /// <summary>
        /// Count of bytes waiting to be decoded; FlushBytes resets it to zero.
        /// </summary>
        private int numBytes;
        private byte[] byteBuffer;
        private Encoding encoding;

        internal UrlDecoder(int byteBufferSize, Encoding encoding)
        {
            this.byteBufferSize = byteBufferSize;
            this.encoding = encoding;
        }

        private void FlushBytes()
        {
            if (this.numBytes > 0)
            {
                if (this.charBuffer == null)
                {
                    this.charBuffer = new char[this.byteBufferSize];
                }
                this.numChars += this.encoding.GetChars(this.byteBuffer, 0, this.numBytes, this.charBuffer, this.numChars);
                this.numBytes = 0;
            }
        }

        /// <summary>
        /// Pending bytes are decoded before the character is appended, which keeps the output in
        /// input order; with UTF-8, AddByte(0xC3), AddByte(0xA9), AddChar('x') gives "éx".
        /// </summary>
        internal void AddChar(char c)
        {
            if (this.numBytes > 0)
            {
                this.FlushBytes();
            }
            if (this.charBuffer == null)
            {
                this.charBuffer = new char[this.byteBufferSize];
            }
            this.charBuffer[this.numChars++] = c;
        }

        internal void AddByte(byte b)
        {
            if (this.byteBuffer == null)
            {
                this.byteBuffer = new byte[this.byteBufferSize];
            }
            this.byteBuffer[this.numBytes++] = b;
        }
        /// <summary>
        /// Flushes any trailing bytes first and returns an empty string if nothing was added.
        /// </summary>
        internal String GetString()
        {
            if (this.numBytes > 0)
            {
                this.FlushBytes();
            }
            if (this.numChars > 0)
            {
                return new String(this.charBuffer, 0, this.numChars);
            }
            return String.Empty;
        }
    }
}
