/*
 * Recognizer contract: returns the characters consumed from offset together with the token, or 0
 * if the text does not match.
 */
namespace Telravel.Json.Lexer
{
    public interface ILexicalAnalyzer
    {
        int Analyze(string data, int offset, out Token token);
    }
}
