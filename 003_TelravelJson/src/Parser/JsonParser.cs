/*
 * Entry points that chain lexer and reader: the text is tokenized lazily, wrapped in a TokenReader
 * that skips Comment tokens, and read as one JSON element.
 */
using System.Collections.Generic;
using System.IO;
using Telravel.Json.Lexer;

namespace Telravel.Json.Parser
{
    public static class JsonParser
    {
        public static object ParseFile(string filename)
        {
            string data = File.ReadAllText(filename);
            return ParseString(data);
        }

        public static object ParseString(string data)
        {
            Tokenizer tokenizer = new Tokenizer();
            var tokens = tokenizer.Analyze(data);

            return ParseTokens(tokens);
        }

        /// <summary>
        /// Only the first complete element is read. Tokens after it are never requested, so the
        /// text that follows is not lexed.
        /// </summary>
        public static object ParseTokens(IEnumerable<Token> tokens)
        {
            JsonReader jr = new JsonReader();
            TokenReader tr = new TokenReader(tokens, true);

            return jr.ReadElement(tr);
        }
    }
}
