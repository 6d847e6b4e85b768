/*
 * Gives the parser one-token lookahead over a token sequence, pulled from its enumerator on
 * demand. hasToken records whether the enumerator's Current is valid; once it is false, every call
 * returns Token.Null. With skipComments set, PeekToken first moves past Comment tokens.
 */
using System;
using System.Collections.Generic;
using Telravel.Json.Lexer;

namespace Telravel.Json.Parser
{
    public class TokenReader
    {
        private IEnumerator<Token> tokensEnumerator;
        private bool skipComments;
        private bool hasToken;

        public TokenReader(IEnumerable<Token> tokens)
            : this(tokens, false)
        {
        }

        public TokenReader(IEnumerable<Token> tokens, bool skipComments)
        {
            tokensEnumerator = tokens.GetEnumerator();
            // Priming the enumerator pulls the first token, so with the Tokenizer, lexing starts
            // at construction and a LexerException can surface here.
            hasToken = tokensEnumerator.MoveNext();

            this.skipComments = skipComments;
        }

        /// <summary>
        /// Consumes the current token and peeks the one after it; returns Token.Null if nothing
        /// remained to consume.
        /// </summary>
        public Token PeekNextToken()
        {
            if (ReadToken() == Token.Null)
                return Token.Null;

            return PeekToken();
        }

        public Token PeekToken()
        {
            if (!hasToken)
                return Token.Null;

            if (skipComments)
            {
                while (tokensEnumerator.Current != Token.Null)
                {
                    var t = tokensEnumerator.Current;
                    if (t.Type != TokenType.Comment)
                        break;

                    if (!tokensEnumerator.MoveNext())
                    {
                        hasToken = false;
                        return Token.Null;
                    }
                }
            }

            return tokensEnumerator.Current;
        }

        /// <summary>
        /// Returns what PeekToken returned, with comments already skipped, and then advances. At
        /// the end it keeps returning Token.Null without moving.
        /// </summary>
        public Token ReadToken()
        {
            var t = PeekToken();
            if (hasToken)
                hasToken = tokensEnumerator.MoveNext();
            return t;
        }
    }
}
