/*
 * Holds the recognizers the Tokenizer tries at each position in the text. Each one inspects the
 * text at an offset and returns how many characters it accepted together with the token, or 0 and
 * Token.Null so the next analyzer can try. Two of them match fixed text: one checks a single
 * punctuation character and one checks a literal word. The other two scan the JSON string and
 * number grammars with a CustomStringReader. In every case the returned length is the number of
 * source characters consumed, because the Tokenizer advances by it.
 */
using System;
using System.Linq;
using System.Text;

namespace Telravel.Json.Lexer
{
    public class CharacterComparisonAnalyzer : ILexicalAnalyzer
    {
        private TokenType tokenType;
        private char comparisonCharacter;

        public CharacterComparisonAnalyzer(TokenType tokenType, char comparisonCharacter)
        {
            this.tokenType = tokenType;
            this.comparisonCharacter = comparisonCharacter;
        }

        /// <summary>
        /// Returns 1 and a token whose lexeme is that one character when data[offset] matches, else
        /// 0. The offset must lie inside data.
        /// </summary>
        public int Analyze(string data, int offset, out Token token)
        {
            token = Token.Null;
            if (data[offset] == comparisonCharacter)
            {
                token = new Token(tokenType, comparisonCharacter.ToString());
                return 1;
            }
            return 0;
        }

        public override string ToString()
        {
            return String.Format("CharacterCompare: {0}", tokenType.ToString());
        }
    }

    public class StringComparisonAnalyzer : ILexicalAnalyzer
    {
        private TokenType tokenType;
        private string comparisonString;

        public StringComparisonAnalyzer(TokenType tokenType, string comparisonString)
        {
            this.tokenType = tokenType;
            this.comparisonString = comparisonString;
        }

        /// <summary>
        /// Matches when the comparisonString.Length characters starting at offset compare equal.
        /// For example, "false]" at offset 0 gives a False token and length 5. Only that prefix is
        /// checked, and the character after it is not examined.
        /// </summary>
        public int Analyze(string data, int offset, out Token token)
        {
            token = Token.Null;
            if (String.Compare(data, offset, comparisonString, 0, comparisonString.Length) == 0)
            {
                token = new Token(tokenType, comparisonString);
                return comparisonString.Length;
            }
            return 0;
        }

        public override string ToString()
        {
            return String.Format("StringCompare: {0}", tokenType.ToString());
        }
    }

    public class StringTypeAnalyzer : ILexicalAnalyzer
    {
        /// <summary>
        /// The lexeme keeps escape sequences exactly as written and drops only the two quotes, so
        /// value.Length + 2 equals the characters consumed. The source text "a\"b" with its quotes
        /// is 6 characters, yields lexeme a\"b of length 4, and returns 6.
        /// </summary>
        public int Analyze(string data, int offset, out Token token)
        {
            token = Token.Null;

            // Returns 0 when the offset does not start a quoted string, so the Tokenizer moves on
            // to the next analyzer.
            if (data == null || data.Length == 0 || data.Length <= offset)
                return 0;

            if (data[offset] != '\"')
                return 0;

            StringBuilder sb = new StringBuilder();

            CustomStringReader sr = new CustomStringReader(data);
            sr.Seek(offset);

            // Set at the opening quote, so the next unescaped quote ends the loop.
            bool isFirst = false;

            while (true)
            {
                // An unterminated string runs off the end of data here and throws
                // EndOfStreamException instead of returning 0.
                char c = sr.Read();

                if (c == '\"')
                {
                    if (isFirst)
                        break;
                    isFirst = true;
                    continue;
                }

                // A backslash must be followed by one of the eight single-letter escapes or by u
                // and four hex digits. Anything else returns 0, and the whole string is rejected.
                if (c == '\\')
                {
                    sb.Append(c);

                    c = sr.Read();
                    switch (c)
                    {
                        case '\"':
                        case '\\':
                        case '/':
                        case 'b':
                        case 'f':
                        case 'n':
                        case 'r':
                        case 't':
                            sb.Append(c);
                            continue;
                        case 'u':
                            sb.Append(c);
                            for (int i = 0; i < 4; i++)
                            {
                                c = sr.Read();
                                if (c.IsHexadecimalDigit())
                                    sb.Append(c);
                                else
                                    return 0;
                            }
                            continue;
                    }

                    return 0;
                }

                // Any other character, control characters included, is copied unchanged.
                sb.Append(c);
            }

            string value = sb.ToString();
            token = new Token(TokenType.String, value);
            return value.Length + 2;
        }

        public override string ToString()
        {
            return "StringType";
        }
    }

    public class NumberTypeAnalyzer : ILexicalAnalyzer
    {
        /// <summary>
        /// Follows the JSON number grammar: an optional minus, an integer part, an optional
        /// fraction and an optional exponent. Every appended character comes from the input in
        /// order, so the lexeme's length is the count consumed.
        /// </summary>
        public int Analyze(string data, int offset, out Token token)
        {
            token = Token.Null;

            StringBuilder sb = new StringBuilder();
            // The appended '\0' acts as a sentinel. PeekNext after the last digit sees '\0', which
            // is not a digit, instead of throwing. For "12" at offset 0, the code reads '1' and
            // '2', stops at '\0' and returns length 2.
            CustomStringReader sr = new CustomStringReader(data + '\0');
            sr.Seek(offset);

            char c = sr.Peek();
            if (c == '-') //negative
            {
                sb.Append(c);
                // After a lone "-" this is the sentinel '\0', which fails both digit tests and
                // returns 0.
                c = sr.PeekNext();
            }

            // parse integer
            if (c == '0')
            {
                // A leading 0 is taken alone, because JSON allows no further integer digits after
                // it. In "0.5" the code continues into the fraction.
                sb.Append(c);
                c = sr.PeekNext();
            }
            else if (c.IsNonZeroDigit())
            {
                sb.Append(c);
                while (true)
                {
                    c = sr.PeekNext();
                    if (!Char.IsDigit(c))
                        break;
                    sb.Append(c);
                }
            }
            else
                return 0;

            // parse fraction
            if (c == '.')
            {
                sb.Append(c);

                while (true)
                {
                    c = sr.PeekNext();
                    if (!Char.IsDigit(c))
                        break;
                    sb.Append(c);
                }
            }

            // parse exponent
            if (c == 'e' || c == 'E')
            {
                sb.Append(c);
                c = sr.PeekNext();

                // A signed exponent needs a digit right after the sign, or the whole number is
                // rejected. That digit is appended and consumed here, and the loop below takes any
                // further digits.
                if (c == '+' || c == '-')
                {
                    sb.Append(c);
                    c = sr.PeekNext();
                    if (!Char.IsDigit(c))
                        return 0;
                    sb.Append(c);
                    sr.Read();
                }

                while (true)
                {
                    // Each pass peeks the character under the cursor and reads it only if it is a
                    // digit. The cursor therefore stops on the first non-digit without consuming
                    // it.
                    c = sr.Peek();
                    if (!Char.IsDigit(c))
                        break;
                    sb.Append(c);
                    sr.Read();
                }
            }

            string num = sb.ToString();
            token = new Token(TokenType.Number, num);

            return num.Length;
        }

        public override string ToString()
        {
            return "NumberType";
        }
    }

}
