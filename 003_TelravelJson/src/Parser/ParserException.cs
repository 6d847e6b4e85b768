/*
 * Carries the token at which reading failed; Token.Null there means the tokens ran out.
 */
using System;
using Telravel.Json.Lexer;

namespace Telravel.Json.Parser
{
    public class ParserException : Exception
    {
        public Token Token { get; private set; }

        public ParserException(Token token)
        {
            this.Token = token;
        }
    }
}
