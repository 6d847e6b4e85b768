/*
 * Gives the lexer's analyzers a cursor over a string. Seek moves the cursor by a relative offset,
 * Peek returns the current character, Read returns it and advances, and PeekNext advances and then
 * peeks. Reading at the end throws EndOfStreamException instead of returning a marker value.
 */
using System;

namespace Telravel.Json
{
    public class CustomStringReader
    {
        private int length;
        private int position;
        private string innerString;

        public CustomStringReader(string str)
        {
            if (str == null)
                throw new ArgumentNullException("str");

            position = 0;
            innerString = str;
            length = str.Length;
        }

        public int Position { get { return position; } }

        /// <summary>
        /// The offset is added to the current position, so on a new reader Seek(n) lands on index
        /// n. The target must lie inside the string, so seeking onto the end position throws.
        /// </summary>
        public virtual void Seek(int offset)
        {
            int newPos = (position + offset);
            if (newPos < 0 || newPos >= length)
                throw new ArgumentException("Invalid Offset Length");

            position = newPos;
        }

        public char Peek()
        {
            if (position == length)
                throw new System.IO.EndOfStreamException();
            return innerString[position];
        }

        public char PeekNext()
        {
            Read();
            return Peek();
        }

        public char Read()
        {
            if (position == length)
                throw new System.IO.EndOfStreamException();
            return innerString[position++];
        }
    }
}
