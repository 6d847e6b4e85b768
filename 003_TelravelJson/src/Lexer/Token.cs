/*
 * Defines the token kinds and the immutable token value passed from lexer to parser, with value
 * equality over kind and lexeme.
 */
using System;

namespace Telravel.Json.Lexer
{
    public enum TokenType
    {
        None,
        OpeningBrace,
        ClosingBrace,
        OpeningBracket,
        ClosingBracket,
        ComaSeparator,
        ColonSeparator,
        String,
        Number,
        True,
        False,
        Null,
        Comment,
    }

    /// <summary>
    /// Equality, hashing and ToString all use Type and Lexeme, so two tokens with the same kind and
    /// text are interchangeable.
    /// </summary>
    public struct Token
    {
        public TokenType Type { get; private set; }
        public string Lexeme { get; private set; }

        public Token(TokenType type, string lexeme)
            : this()
        {
            this.Type = type;
            this.Lexeme = lexeme;
        }

        public static bool operator ==(Token a, Token b)
        {
            return a.Type == b.Type && a.Lexeme == b.Lexeme;
        }

        public static bool operator !=(Token a, Token b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Token))
                return false;

            return (Token)obj == this;
        }

        public override int GetHashCode()
        {
            // Hashes the combined text of the same two fields that == compares, so equal tokens
            // hash alike.
            return String.Format("{0}_{1}", this.Type, this.Lexeme).GetHashCode();
        }

        public override string ToString()
        {
            return String.Format("[{0}] {1}", this.Type, this.Lexeme);
        }

        /// <summary>
        /// The default value, with Type None and a null Lexeme. No analyzer yields a None token, so
        /// TokenReader and JsonReader use this value as the end-of-tokens marker.
        /// </summary>
        public static readonly Token Null = new Token();
    }
}
