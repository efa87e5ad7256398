/*
 * Estimates SMS segment count, using GSM-7 septets when every character is printable ASCII except
 * backtick, or a line break, and UTF-16 bytes otherwise.
 */
using System;
using System.Linq;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel
{
    public class TelnyxSMSService:ITelnyxSMSService
    {
        public int GetPartNum(string text)
        {
            // Null gives 0, but an empty string passes the GSM-7 check and gives 1.
            if (text == null) return 0;

            // Check if all characters are GSM-7 compatible
            bool isGsm7 = text.Select(c => (c >= 0x20 && c <= 0x7E && c != '`') || c == '\n' || c == '\r').All(x => x);

            if (isGsm7)
            {
                int numSeptets = text.Sum(c => new[] {
                '^','€','{','}','\\','[','~',']','|'
            }.Contains(c) ? 2 : 1);

                // 160 septets fit one message; 162 septets give ceil(162/153) = 2.
                if (numSeptets <= 160)
                    return 1;
                else
                    return (int)Math.Ceiling(numSeptets / 153.0);
            }
            else
            {
                // Unicode
                int numBytes = System.Text.Encoding.Unicode.GetByteCount(text);
                // 70 UTF-16 characters (140 bytes) fit one message; 71 characters (142 bytes) give
                // 2.
                if (numBytes <= 140)
                    return 1; // non-segmented single-part message
                else
                    return (int)Math.Ceiling(numBytes / 134.0);
            }
        }

    }
}
