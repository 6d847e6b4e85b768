/*
 * Builds plain .NET values from tokens by recursive descent. Objects become Dictionary<string,
 * object>, arrays become object[], numbers become double, true and false become bool, and null
 * becomes null. ReadElement peeks one token to choose a reader. The container readers loop until
 * their closing token and recurse through ReadPair and ReadElement for members. Each method
 * consumes exactly its construct's tokens. If the tokens run out early, the reader sees Token.Null
 * and raises ParserException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telravel.Json.Lexer;

namespace Telravel.Json.Parser
{
    public class JsonReader : IJsonReader
    {
        public object ReadElement(TokenReader tr)
        {
            // Peeks without consuming, so the chosen reader still sees its opening token.
            // Token.Null here means no tokens remained, for example on empty input.
            var token = tr.PeekToken();
            if (token == Token.Null)
                throw new ParserException(token);

            object value = null;

            if (token.Type == TokenType.OpeningBrace)
                value = ReadBraceContent(tr);
            else if (token.Type == TokenType.OpeningBracket)
                value = ReadBracketContent(tr);
            else
                value = ReadPrimitiveContent(tr, token);

            return value;
        }

        public Dictionary<string, object> ReadBraceContent(TokenReader tr)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();

            tr.ReadToken(); // skip first OpeningBrace token

            // Set after each pair and cleared by each comma, so a comma is accepted only right
            // after a pair. "{,}" and {"a":1,,"b":2} both throw.
            bool hasValue = false;

            while (true)
            {
                Token token = tr.PeekToken();
                if (token == Token.Null)
                    throw new ParserException(token);

                switch (token.Type)
                {
                    // Comments are also skipped here, which matters only when the TokenReader was
                    // built without skipComments.
                    case TokenType.Comment:
                        tr.ReadToken();
                        break;
                    case TokenType.ClosingBrace:
                        tr.ReadToken();
                        goto ReturnResult;
                    case TokenType.ComaSeparator:
                        {
                            if (!hasValue)
                                throw new ParserException(token);
                            hasValue = false;

                            tr.ReadToken(); // skip coma separator
                            break;
                        }
                    default:
                        {
                            // Any other token must start a pair; ReadPair throws unless it is a
                            // String.
                            var pair = ReadPair(tr);
                            // Dictionary.Add throws ArgumentException on a repeated key, so
                            // duplicate keys fail the parse.
                            values.Add(pair.Key, pair.Value);
                            hasValue = true;
                            break;
                        }
                }
            }

        ReturnResult:
            return values;
        }

        /// <summary>
        /// Uses the same loop as ReadBraceContent, but members are any elements, kept in order and
        /// returned as an array. "[]" yields an empty array.
        /// </summary>
        public object[] ReadBracketContent(TokenReader tr)
        {
            List<object> values = new List<object>();

            tr.ReadToken(); // skip first OpenBracket token

            bool hasValue = false;

            while (true)
            {
                Token token = tr.PeekToken();
                if (token == Token.Null)
                    throw new ParserException(token);

                switch (token.Type)
                {
                    case TokenType.Comment:
                        tr.ReadToken();
                        break;
                    case TokenType.ClosingBracket:
                        tr.ReadToken(); // skip closing bracket token and exit from loop
                        goto ReturnResult;
                    case TokenType.ComaSeparator:
                        {
                            if (!hasValue)
                                throw new ParserException(token);
                            hasValue = false;
                            
                            tr.ReadToken(); // skip coma separator
                            break;
                        }
                    default:
                        // Recurses into ReadElement, so a nested array or object is read in full
                        // before the loop peeks again.
                        values.Add(ReadElement(tr));
                        hasValue = true;
                        break;
                }
            }

        ReturnResult:
            return values.ToArray();
        }

        /// <summary>
        /// Expects token to be the one currently peeked in tr, and consumes it only after the
        /// conversion succeeds.
        /// </summary>
        public object ReadPrimitiveContent(TokenReader tr, Token token)
        {
            object value;
            switch (token.Type)
            {
                case TokenType.String:
                    // Lexemes keep escape sequences as written, so a JSON \n arrives here as a
                    // backslash followed by n.
                    value = token.Lexeme;
                    break;
                case TokenType.Number:
                    // Every number becomes a double, so integers above 2^53 or fractions longer
                    // than about 15 significant digits can still lose precision.
                    value = System.Double.Parse(token.Lexeme, CultureInfo.InvariantCulture);
                    break;
                case TokenType.True:
                    value = true;
                    break;
                case TokenType.False:
                    value = false;
                    break;
                case TokenType.Null:
                    value = null;
                    break;
                case TokenType.Comment:
                    value = token.Lexeme;
                    break;
                // Reached by punctuation where a value is expected, such as ':' or '}'.
                default:
                    throw new ParserException(token);
            }

            // skip current token
            tr.ReadToken();

            return value;
        }

        /// <summary>
        /// Walks key, colon, value. The first PeekNextToken consumes the key and shows the colon.
        /// The second consumes the colon and shows the value, which ReadElement then peeks again
        /// and consumes.
        /// </summary>
        public KeyValuePair<string, object> ReadPair(TokenReader tr)
        {
            Token token = tr.PeekToken();
            if (token == Token.Null)
                throw new ParserException(token);
            if (token.Type != TokenType.String)
                throw new ParserException(token);

            string key = token.Lexeme;

            token = tr.PeekNextToken(); // and skip it
            if (token == Token.Null)
                throw new ParserException(token);
            if (token.Type != TokenType.ColonSeparator)
                throw new ParserException(token);

            // The peeked token is not used; ReadElement peeks it again and raises ParserException
            // if the value is missing.
            token = tr.PeekNextToken(); // skip ColonSeparator and peek ValueType token
            object val = ReadElement(tr);

            return new KeyValuePair<string, object>(key, val);
        }
    }
}
