/*
 * Recursive-descent operations, one per JSON construct. Each takes the shared TokenReader and
 * leaves it on the token just after what it consumed.
 */
using System.Collections.Generic;
using Telravel.Json.Lexer;

namespace Telravel.Json.Parser
{
    public interface IJsonReader
    {
        Dictionary<string, object> ReadBraceContent(TokenReader tr);
        object[] ReadBracketContent(TokenReader tr);
        object ReadElement(TokenReader tr);
        KeyValuePair<string, object> ReadPair(TokenReader tr);
        object ReadPrimitiveContent(TokenReader tr, Token token);
    }
}
