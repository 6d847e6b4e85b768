/*
 * Turns JSON text into a lazy sequence of tokens. At each position it skips whitespace, offers the
 * text to the analyzers in list order, and yields the first token with a positive length. Line and
 * column counters live in instance fields. SkipSpaces and CheckTokenString advance them as
 * characters pass, so a LexerException can report where no analyzer matched. Analyze(string) is an
 * iterator, so the counter reset and any exception happen only as the caller enumerates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Telravel.Json.Lexer
{
    public class Tokenizer
    {
        public Tokenizer()
        {
        }

        private int lineNumber;
        private int characterPosition;

        /// <summary>
        /// This overload is not an iterator, so a null stream throws at once and the whole stream
        /// is read before lexing starts. A null encoding falls back to UTF-8.
        /// </summary>
        public IEnumerable<Token> Analyze(Stream stream, Encoding encoding)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            if (encoding == null)
                encoding = Encoding.UTF8;

            StreamReader reader = new StreamReader(stream, encoding);

            return Analyze(reader.ReadToEnd());
        }

        public IEnumerable<Token> Analyze(string data)
        {
            // Reset each time an enumeration starts; enumerations of the same Tokenizer share
            // these counters.
            this.lineNumber = 1;
            this.characterPosition = 0;

            int offset = 0;
            int dataLength = data.Length;

            while (offset < dataLength)
            {
                int length = 0;
                Token token = Token.Null;

                // SkipSpaces returns how many whitespace characters come before the next token. If
                // only whitespace remains, it returns the rest of the length and the check below
                // ends the loop.
                offset += SkipSpaces(data, offset);
                if (offset >= dataLength)
                    break;

                // The first analyzer to return a positive length wins.
                foreach (var analyzer in lexicalAnalyzers)
                {
                    length = analyzer.Analyze(data, offset, out token);
                    if (length > 0)
                        break;
                }

                // A zero length means no analyzer accepted the character at offset.
                if (length == 0)
                    throw new LexerException(this.lineNumber, this.characterPosition);

                yield return token;

                // Runs only when the consumer asks for the next token and the iterator resumes
                // after the yield.
                CheckTokenString(data, offset, length);

                offset += length;
            }
        }

        /// <summary>
        /// Advances the counters over the token's characters after its first one, which SkipSpaces
        /// already counted. A newline inside a string token therefore moves the line number.
        /// </summary>
        private void CheckTokenString(string data, int offset, int length)
        {
            int maxLength = (data.Length - offset - 1);
            for (int i = 1; i < length && i < maxLength; i++)
            {
                char c = data[i + offset];

                ++characterPosition;
                if (c == '\n')
                {
                    ++lineNumber;
                    characterPosition = 0;
                }
            }
        }

        private int SkipSpaces(string data, int offset)
        {
            int maxLength = (data.Length - offset);
            int i = 0;
            for (; i < maxLength; i++)
            {
                char c = data[i + offset];

                // The first non-whitespace character is counted here, before the loop breaks;
                // CheckTokenString counts the rest of the token.
                ++characterPosition;
                if (c == '\n')
                {
                    ++lineNumber;
                    characterPosition = 0;
                }
                else if (!Char.IsWhiteSpace(c))
                    break;
            }
            return i;
        }

        /// <summary>
        /// Tried top to bottom. Their starting characters do not overlap, so at most one analyzer
        /// can accept a given position.
        /// </summary>
        private ILexicalAnalyzer[] lexicalAnalyzers = {
            new CharacterComparisonAnalyzer(TokenType.OpeningBrace, '{'),
            new CharacterComparisonAnalyzer(TokenType.ClosingBrace, '}'),
            new CharacterComparisonAnalyzer(TokenType.OpeningBracket, '['),
            new CharacterComparisonAnalyzer(TokenType.ClosingBracket, ']'),
            new CharacterComparisonAnalyzer(TokenType.ComaSeparator, ','),
            new CharacterComparisonAnalyzer(TokenType.ColonSeparator, ':'),
            new StringComparisonAnalyzer(TokenType.True, "true"),
            new StringComparisonAnalyzer(TokenType.False, "false"),
            new StringComparisonAnalyzer(TokenType.Null, "null"),
            new StringTypeAnalyzer(),
            new NumberTypeAnalyzer(),
        };
    }
}
