/*
 * Checks the JSON pipeline in two stages. Tokenizer turns text or a stream into a lazy sequence of
 * typed tokens whose lexemes stay as written. JsonParser turns those tokens into plain objects:
 * Dictionary<string, object>, object[], double for numbers, string, bool and null. Lexer faults
 * surface as LexerException with a line and column, and grammar faults as ParserException holding
 * the offending token, or Token.Null when input ends early. The tests also pin down the
 * leniencies: missing or trailing commas are accepted, and tokens after the first complete value
 * are ignored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Telravel.Json.Lexer;
using Telravel.Json.Parser;
using Xunit;

namespace BrateRel.Tests
{
    public class TelravelJsonTests
    {
        private static Token[] Lex(string data)
        {
            // ToArray drains the lazy sequence, so lexer errors surface inside this helper rather
            // than later.
            return new Tokenizer().Analyze(data).ToArray();
        }

        [Fact]
        public void Tokenizer_SplitsDocumentIntoTypedTokens()
        {
            // Whitespace yields no tokens, and a number's sign, fraction and exponent stay in one
            // lexeme.
            var tokens = Lex("{ \"a\" : [1, -2.5e+3, true, false, null] }");

            // String lexemes lose their quotes, and the other lexemes are the characters as
            // written.
            Assert.Equal("{ a : [ 1 , -2.5e+3 , true , false , null ] }", string.Join(" ", tokens.Select(t => t.Lexeme)));
            // true, false and null each get a token type of their own.
            Assert.Equal("OpeningBrace String ColonSeparator OpeningBracket Number ComaSeparator Number ComaSeparator "
                + "True ComaSeparator False ComaSeparator Null ClosingBracket ClosingBrace", string.Join(" ", tokens.Select(t => t.Type)));
        }

        [Fact]
        public void Tokenizer_ReadsStreamWithDefaultEncoding()
        {
            var stream = new MemoryStream(Encoding.UTF8.GetBytes("[\"ä\"]"));

            // A null encoding still reads these UTF-8 bytes as ä. The null stream throws without
            // any enumeration, so that argument check runs eagerly.
            var tokens = new Tokenizer().Analyze(stream, null).ToArray();

            Assert.Equal(new Token(TokenType.String, "ä"), tokens[1]);
            Assert.Throws<ArgumentNullException>(() => new Tokenizer().Analyze((Stream)null, Encoding.UTF8));
        }

        [Theory]
        [InlineData("\"a\\n\\\"b\\u00e9\"", "a\\n\\\"b\\u00e9")]
        [InlineData("\"\" 0.5 12E4 -0", "|0.5|12E4|-0")]
        [InlineData("012", "0|12")]
        public void Tokenizer_KeepsLexemesAsWritten(string data, string lexemes)
        {
            Assert.Equal(lexemes, string.Join("|", Lex(data).Select(t => t.Lexeme)));
        }

        [Theory]
        [InlineData("{\n  \"a\": 1,\n  x\n}", 3, 3)]
        [InlineData("\"bad \\x escape\"", 1, 1)]
        public void Tokenizer_UnknownTokenRaisesLexerExceptionWithPosition(string data, int line, int column)
        {
            var ex = Assert.Throws<LexerException>(() => Lex(data));

            Assert.Equal(line, ex.LineNumber);
            Assert.Equal(column, ex.CharacterPosition);
            Assert.Contains("line number " + line, ex.Message);
        }

        [Fact]
        public void Tokenizer_IsLazyAndUnterminatedStringRunsOffTheEnd()
        {
            // Analyze yields tokens as it scans, so the first token comes out before the scanner
            // reaches '@', and the error appears only when enumeration gets there.
            var tokens = new Tokenizer().Analyze("[1 @");

            Assert.Equal(TokenType.OpeningBracket, tokens.First().Type);
            Assert.Throws<LexerException>(() => tokens.ToArray());
            // A string with no closing quote reads past the end of the input and throws
            // EndOfStreamException, not LexerException.
            Assert.Throws<EndOfStreamException>(() => Lex("\"unterminated"));
        }

        [Fact]
        public void ParseString_BuildsDictionariesArraysAndPrimitives()
        {
            var result = JsonParser.ParseString(
                "{\n  \"name\": \"car\",\n  \"speed\": 12,\n  \"ratio\": -0.25,\n  \"exp\": 1.5e2,\n" +
                "  \"on\": true, \"off\": false, \"none\": null,\n" +
                "  \"parts\": [1, \"two\", [], {}, {\"k\": [true]}]\n}");

            var dict = Assert.IsType<Dictionary<string, object>>(result);
            Assert.Equal("car", dict["name"]);
            // Every number comes back as a double, even the integer 12, and 1.5e2 becomes 150.
            Assert.Equal(12d, Assert.IsType<double>(dict["speed"]));
            Assert.Equal(-0.25d, dict["ratio"]);
            Assert.Equal(150d, dict["exp"]);
            Assert.Equal(true, dict["on"]);
            Assert.Equal(false, dict["off"]);
            Assert.Null(dict["none"]);

            var parts = Assert.IsType<object[]>(dict["parts"]);
            Assert.Equal(5, parts.Length);
            Assert.Equal(1d, parts[0]);
            Assert.Equal("two", parts[1]);
            Assert.Empty(Assert.IsType<object[]>(parts[2]));
            Assert.Empty(Assert.IsType<Dictionary<string, object>>(parts[3]));
            var inner = Assert.IsType<Dictionary<string, object>>(parts[4]);
            Assert.Equal(new object[] { true }, inner["k"]);
        }

        [Theory]
        [InlineData("\"text\"", "text")]
        [InlineData("3", 3d)]
        [InlineData("16777217", 16777217d)]
        [InlineData("true", true)]
        [InlineData("null", null)]
        public void ParseString_AcceptsBareValues(string data, object expected)
        {
            // A top-level scalar is accepted. 16777217 is 2^24 + 1, the first integer a float
            // cannot hold, so this row shows the value is kept as a double.
            Assert.Equal(expected, JsonParser.ParseString(data));
        }

        [Theory]
        [InlineData("[1,]", 1)]
        [InlineData("{\"a\":1,}", 1)]
        [InlineData("{\"a\":1 \"b\":2}", 2)]
        public void ParseString_ToleratesTrailingAndMissingCommas(string data, int count)
        {
            var result = JsonParser.ParseString(data);

            // The result is an object[] or a dictionary, and ICollection reads the count of
            // either.
            Assert.Equal(count, ((System.Collections.ICollection)result).Count);
        }

        [Fact]
        public void ParseString_IgnoresTokensAfterFirstElement()
        {
            // Parsing stops after the first complete value, so the stray closing brackets raise
            // nothing.
            Assert.Equal(new object[] { 1d }, JsonParser.ParseString("[1] ] ]"));
        }

        [Theory]
        [InlineData("[,1]", TokenType.ComaSeparator)]
        [InlineData("[1,,2]", TokenType.ComaSeparator)]
        [InlineData("{,}", TokenType.ComaSeparator)]
        [InlineData("{1:2}", TokenType.Number)]
        [InlineData("{\"a\" 1}", TokenType.Number)]
        [InlineData("{\"a\":}", TokenType.ClosingBrace)]
        [InlineData(":", TokenType.ColonSeparator)]
        public void ParseString_MisplacedTokenRaisesParserExceptionCarryingIt(string data, TokenType type)
        {
            // Each row puts a token where the grammar forbids it: a comma with no value before it,
            // a non-string key, a missing colon, a missing value, or a colon at top level.
            var ex = Assert.Throws<ParserException>(() => JsonParser.ParseString(data));

            Assert.Equal(type, ex.Token.Type);
        }

        [Theory]
        [InlineData("")]
        [InlineData("[1, 2")]
        [InlineData("{\"a\": ")]
        [InlineData("{\"a\"")]
        public void ParseString_EarlyEndRaisesParserExceptionWithNullToken(string data)
        {
            var ex = Assert.Throws<ParserException>(() => JsonParser.ParseString(data));

            // Running out of input mid-value reports Token.Null instead of a real token, which
            // tells an early end apart from a misplaced token.
            Assert.Equal(Token.Null, ex.Token);
        }

        [Fact]
        public void ParseString_DuplicateKeyThrows()
        {
            // A repeated key throws ArgumentException instead of keeping either value.
            Assert.Throws<ArgumentException>(() => JsonParser.ParseString("{\"a\":1,\"a\":2}"));
        }

        [Fact]
        public void ParseFile_ReadsWholeFile()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "{\"register\": [\"ok\"]}");

            var dict = (Dictionary<string, object>)JsonParser.ParseFile(path);
            // The file is removed before the assertions run, so a failed assertion leaves no temp
            // file behind.
            File.Delete(path);

            Assert.Equal(new object[] { "ok" }, dict["register"]);
        }

        [Fact]
        public void TokenReader_SkipsCommentsWhenAsked()
        {
            var tokens = new[]
            {
                new Token(TokenType.Comment, "c1"),
                new Token(TokenType.Number, "1"),
                new Token(TokenType.Comment, "c2"),
            };

            // With skipping on, the comments around the number are passed over, and past the last
            // token both peek and read give Token.Null rather than throwing.
            var skipping = new TokenReader(tokens, true);
            Assert.Equal("1", skipping.ReadToken().Lexeme);
            Assert.Equal(Token.Null, skipping.PeekToken());
            Assert.Equal(Token.Null, skipping.ReadToken());

            // Without the flag the leading comment stays the current token, so PeekNextToken is
            // what reaches the number.
            var keeping = new TokenReader(tokens);
            Assert.Equal("1", keeping.PeekNextToken().Lexeme);
            // ParseTokens gets the same comment-laden tokens and still yields the number alone.
            Assert.Equal(1d, JsonParser.ParseTokens(tokens));
        }
    }
}
