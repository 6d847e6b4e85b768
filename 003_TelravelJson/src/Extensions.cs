/*
 * Character tests for the number and string analyzers; they check plain ASCII ranges only, so
 * other Unicode digits fail both tests.
 */
namespace Telravel.Json
{
    public static class Extensions
    {
        public static bool IsNonZeroDigit(this char c)
        {
            return (c >= '1' && c <= '9');
        }

        public static bool IsHexadecimalDigit(this char c)
        {
            return ((c >= 'a' && c <= 'f') ||
                (c >= 'A' && c <= 'F') ||
                (c >= '0' && c <= '9'));
        }
    }
}
