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
            return new Tokenizer().Analyze(data).ToArray();
        }

        [Fact]
        public void Tokenizer_SplitsDocumentIntoTypedTokens()
        {
            var tokens = Lex("{ \"a\" : [1, -2.5e+3, true, false, null] }");

            Assert.Equal(new[]
            {
                new Token(TokenType.OpeningBrace, "{"),
                new Token(TokenType.String, "a"),
                new Token(TokenType.ColonSeparator, ":"),
                new Token(TokenType.OpeningBracket, "["),
                new Token(TokenType.Number, "1"),
                new Token(TokenType.ComaSeparator, ","),
                new Token(TokenType.Number, "-2.5e+3"),
                new Token(TokenType.ComaSeparator, ","),
                new Token(TokenType.True, "true"),
                new Token(TokenType.ComaSeparator, ","),
                new Token(TokenType.False, "false"),
                new Token(TokenType.ComaSeparator, ","),
                new Token(TokenType.Null, "null"),
                new Token(TokenType.ClosingBracket, "]"),
                new Token(TokenType.ClosingBrace, "}"),
            }, tokens);
        }

        [Fact]
        public void Tokenizer_ReadsStreamWithDefaultEncoding()
        {
            var stream = new MemoryStream(Encoding.UTF8.GetBytes("[\"ä\"]"));

            var tokens = new Tokenizer().Analyze(stream, null).ToArray();

            Assert.Equal(new Token(TokenType.String, "ä"), tokens[1]);
            Assert.Throws<ArgumentNullException>(() => new Tokenizer().Analyze((Stream)null, Encoding.UTF8));
        }

        [Theory]
        [InlineData("\"a\\n\\\"b\\u00e9\"", "a\\n\\\"b\\u00e9")]
        [InlineData("\"\"", "")]
        [InlineData("0.5", "0.5")]
        [InlineData("12E4", "12E4")]
        [InlineData("-0", "-0")]
        public void Tokenizer_KeepsLexemesAsWritten(string data, string lexeme)
        {
            var token = Assert.Single(Lex(data));

            Assert.Equal(lexeme, token.Lexeme);
        }

        [Fact]
        public void Tokenizer_LeadingZeroEndsTheNumber()
        {
            var tokens = Lex("012");

            Assert.Equal(new[] { "0", "12" }, tokens.Select(t => t.Lexeme));
        }

        [Theory]
        [InlineData("@", 1, 1)]
        [InlineData("  #", 1, 3)]
        [InlineData("{\n  \"a\": 1,\n  x\n}", 3, 3)]
        [InlineData("\"bad \\x escape\"", 1, 1)]
        [InlineData("\n\n  -x", 3, 3)]
        public void Tokenizer_UnknownTokenRaisesLexerExceptionWithPosition(string data, int line, int column)
        {
            var ex = Assert.Throws<LexerException>(() => Lex(data));

            Assert.Equal(line, ex.LineNumber);
            Assert.Equal(column, ex.CharacterPosition);
            Assert.Contains("line number " + line, ex.Message);
        }

        [Fact]
        public void Tokenizer_IsLazyUntilEnumerated()
        {
            var tokens = new Tokenizer().Analyze("[1 @");

            Assert.Equal(TokenType.OpeningBracket, tokens.First().Type);
            Assert.Throws<LexerException>(() => tokens.ToArray());
        }

        [Fact]
        public void Tokenizer_UnterminatedStringRunsOffTheEnd()
        {
            Assert.Throws<EndOfStreamException>(() => Lex("\"abc"));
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
            Assert.Equal(12f, Assert.IsType<float>(dict["speed"]));
            Assert.Equal(-0.25f, dict["ratio"]);
            Assert.Equal(150f, dict["exp"]);
            Assert.Equal(true, dict["on"]);
            Assert.Equal(false, dict["off"]);
            Assert.Null(dict["none"]);

            var parts = Assert.IsType<object[]>(dict["parts"]);
            Assert.Equal(5, parts.Length);
            Assert.Equal(1f, parts[0]);
            Assert.Equal("two", parts[1]);
            Assert.Empty(Assert.IsType<object[]>(parts[2]));
            Assert.Empty(Assert.IsType<Dictionary<string, object>>(parts[3]));
            var inner = Assert.IsType<Dictionary<string, object>>(parts[4]);
            Assert.Equal(new object[] { true }, inner["k"]);
        }

        [Theory]
        [InlineData("\"text\"", "text")]
        [InlineData("3", 3f)]
        [InlineData("true", true)]
        [InlineData("null", null)]
        public void ParseString_AcceptsBareValues(string data, object expected)
        {
            Assert.Equal(expected, JsonParser.ParseString(data));
        }

        [Fact]
        public void ParseString_NumbersAreFloats()
        {
            Assert.Equal(16777216f, JsonParser.ParseString("16777217"));
        }

        [Theory]
        [InlineData("[1,]", 1)]
        [InlineData("{\"a\":1,}", 1)]
        [InlineData("{\"a\":1 \"b\":2}", 2)]
        public void ParseString_ToleratesTrailingAndMissingCommas(string data, int count)
        {
            var result = JsonParser.ParseString(data);

            Assert.Equal(count, ((System.Collections.ICollection)result).Count);
        }

        [Fact]
        public void ParseString_IgnoresTokensAfterFirstElement()
        {
            Assert.Equal(new object[] { 1f }, JsonParser.ParseString("[1] ] ]"));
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

            Assert.Equal(Token.Null, ex.Token);
        }

        [Fact]
        public void ParseString_DuplicateKeyThrows()
        {
            Assert.Throws<ArgumentException>(() => JsonParser.ParseString("{\"a\":1,\"a\":2}"));
        }

        [Fact]
        public void ParseFile_ReadsWholeFile()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "{\"register\": [\"ok\"]}");

                var dict = (Dictionary<string, object>)JsonParser.ParseFile(path);

                Assert.Equal(new object[] { "ok" }, dict["register"]);
            }
            finally
            {
                File.Delete(path);
            }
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

            var skipping = new TokenReader(tokens, true);
            Assert.Equal("1", skipping.ReadToken().Lexeme);
            Assert.Equal(Token.Null, skipping.PeekToken());
            Assert.Equal(Token.Null, skipping.ReadToken());

            var keeping = new TokenReader(tokens);
            Assert.Equal("1", keeping.PeekNextToken().Lexeme);
            Assert.Equal(1f, JsonParser.ParseTokens(tokens));
        }
    }
}
