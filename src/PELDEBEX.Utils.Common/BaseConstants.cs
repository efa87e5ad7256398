/*
 * Holds line-ending strings: CRLF is carriage return plus line feed, and LF is line feed alone.
 */
namespace PELDEBEX.Utils.Common
{
    public static class BaseConstants
    {
        public const string CRLF = "\r\n";
        public const string LF = "\n";
    }
}
