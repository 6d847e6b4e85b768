/*
 * Thrown by the Tokenizer when no analyzer accepts a character, and records the line and column
 * the Tokenizer had reached.
 */
using System;

namespace Telravel.Json.Lexer
{
    public class LexerException : Exception
    {
        public int LineNumber { get; private set; }
        public int CharacterPosition { get; private set; }
        /// <summary>
        /// Both values come from the Tokenizer's counters: the line starts at 1, and the column is
        /// 1-based within the line.
        /// </summary>
        public LexerException(int lineNumber, int characterPosition)
            : base(String.Format("Unknown token at line number {0}, character position {1}.", lineNumber, characterPosition))
        {
            this.LineNumber = lineNumber;
            this.CharacterPosition = characterPosition;
        }
    }
}
