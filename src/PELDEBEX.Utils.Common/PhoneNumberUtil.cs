/*
 * Splits free-form phone strings into country code, area code, local number and extension by
 * trying regular expressions built from per-country tables, and turns those parts back into
 * display or E.164-style strings. Parse builds its candidates from PatternMap. It tries the
 * requested country's entries first, without a country prefix, then every entry of each preferred
 * country with an optional "+code" prefix, and returns the first full match. Format, ToE164Format
 * and IsValid take the parts Parse returns. The class keeps no state besides the two static tables
 * it only reads.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace PELDEBEX.Utils.Common
{
    public static class PhoneNumberUtil
    {
        /// <summary>
        /// This order is the fallback order Parse uses after the requested country's own entries; a
        /// code here with no PatternMap entry adds no candidates.
        /// </summary>
        private static readonly IList<string> PreferredCountryCodes = new List<string>
        {
            CountryCode.VietNam,
            CountryCode.Korea,
            CountryCode.Japan,
            CountryCode.UnitedStatesOfAmerica,
            CountryCode.Taiwan,
            CountryCode.China,
            CountryCode.Singapore,
        };

        /// <summary>
        /// Each tuple supplies the area, number1 and number2 groups of a Parse regex; the third
        /// item fills number2, not the ext group, and an empty third item makes number2 match
        /// nothing. Parts are joined with no separator, so the digits must be contiguous. With the
        /// Vietnam entry, "0901234567" splits as area "09012" and local "34567", because the greedy
        /// area \d+ gives back only what the later parts need.
        /// </summary>
        private static readonly IDictionary<string, IList<(string regex, string pattern, string extension)>> PatternMap =
            new Dictionary<string, IList<(string regex, string pattern, string extension)>>
            {
                // Entries are tried in list order and the first full match wins, so a broad entry
                // placed before a narrow one hides it; this holds for every country below, and
                // Japan's fixed prefixes (0120, 0800, ...) stand before its broad area entries.
                [CountryCode.VietNam] = new[]
                {
                    (@"\d+", @"\d+", @"\d{4}"),
                },
                [CountryCode.Korea] = new[]
                {
                    (@"01[016789]", @"\d{4}", @"\d{4}"),
                    (@"02", @"\d+", @"\d{4}"),
                    (@"0[3-6][1-5]", @"\d+", @"\d{4}"),
                    (@"1[5-9]\d{2}", @"[0-9]{4}", ""),
                    (@"050\d", @"\d{7,8}", ""),
                    (@"070", @"\d{4}", ""),
                    (@"080\d", @"[0-9]{4}", ""),
                    (@"0130", @"\d{4}", @"\d{4}"),
                    (@"030", @"\d{4}", @"\d{4}"),
                    (@"060", @"\d{4}", @"\d{4}"),
                    (@"080", @"\d{4}", @"\d{4}"),
                    (@"0[3-6]0", @"[0-9]{4}", ""),
                    (@"050", @"\d{4}", @"\d{4}"),
                    (@"00[1-9]\d", @"[0-9]{4}", ""),
                    (@"0[1-9]", @"\d+", @"\d{4}"),
                    (@"0[1-9]\d", @"\d+", @"\d{4}"),
                    (@"0[1-9]\d{2}", @"\d+", @"\d{4}"),
                },
                [CountryCode.Japan] = new[]
                {
                    (@"0120", @"\d+", @"\d{4}"),
                    (@"0800", @"\d+", @"\d{4}"),
                    (@"0570", @"\d+", @"\d{4}"),
                    (@"0990", @"\d+", @"\d{4}"),
                    (@"050", @"\d+", @"\d{4}"),
                    (@"0[5-9]0", @"\d+", @"\d{4}"),
                    (@"0[1-9]", @"\d+", @"\d{4}"),
                    (@"0[1-9]\d", @"\d+", @"\d{4}"),
                    (@"0[1-9]\d{2}", @"\d+", @"\d{4}"),
                    (@"0[1-9]\d{3}", @"\d+", @"\d{4}"),
                    (@"0120", @"\d{1,4}", ""),
                    (@"0800", @"\d{1,4}", ""),
                    (@"0570", @"\d{1,4}", ""),
                    (@"0990", @"\d{1,4}", ""),
                    (@"050", @"\d{1,4}", ""),
                    (@"0[1-9]", @"\d{1,4}", ""),
                    (@"0[1-9]\d", @"\d{1,4}", ""),
                    (@"0[1-9]\d{2}", @"\d{1,4}", ""),
                    (@"0[1-9]\d{3}", @"\d{1,4}", ""),
                },
                [CountryCode.UnitedStatesOfAmerica] = new[]
                {
                    (@"1?[2-9]\d{2}", @"\d{3}", @"\d{4}"),
                    (@"\(?[2-9]\d{2}\)?", @"\d{3}", @"\d{4}"),
                    (@"\d+", @"\d{3}", @"\d{4}"),
                },
                [CountryCode.Taiwan] = new[]
                {
                    (@"\d+", @"\d+", @"\d{4}"),
                    (@"\d+", @"\d{4,5}", ""),
                },
                [CountryCode.China] = new[]
                {
                    (@"\d+", @"\d{3}", @"\d{4}"),
                },
                [CountryCode.Singapore] = new[]
                {
                    (@"\d+", @"\d+", @"\d{4}"),
                },
            };

        /// <summary>
        /// Decides from the label text alone: true when it contains "(SMS)", "(Messages)" or
        /// "(Text)", and false for null or blank labels.
        /// </summary>
        public static bool IsSupportSMS(string label)
        {
            if (string.IsNullOrWhiteSpace(label)) return false;

            return StringUtils.ContainsInvariant(label, "(SMS)")
                   || StringUtils.ContainsInvariant(label, "(Messages)")
                   || StringUtils.ContainsInvariant(label, "(Text)");
        }

        /// <summary>
        /// Parse a phone number string into countryCode, areaCode, localNumber and extension
        /// </summary>
        public static (string countryCode, string areaCode, string localNumber, string extension) Parse(
            string phoneNumberStr, string countryCode)
        {
            if (string.IsNullOrWhiteSpace(phoneNumberStr)) return (string.Empty, string.Empty, string.Empty, string.Empty);

            // A null or empty code falls back to Vietnam, whose entry accepts any run of six or
            // more digits. A code with no PatternMap entry adds no country-specific candidates, so
            // only the preferred list is tried.
            if (string.IsNullOrEmpty(countryCode)) countryCode = CountryCode.VietNam;

            // Allows an optional hyphen, with spaces around it, between the number and whatever
            // trails it.
            const string @default = @"\s*-?\s*";
            IList<string> lstRegex = new List<string>();

            if (PatternMap.TryGetValue(countryCode, out var pt1))
                foreach (var pattern in pt1)
                {
                    var (regex, number1, number2) = pattern;
                    // The country-specific form is anchored at both ends and has no code group, so
                    // a match here returns an empty country code. The tail accepts ',', '#' or ';'
                    // and an optional "ext", "extension" or "x" label before digits. It drops the
                    // extension's leading zeros (" x012" gives "12") and also takes runs of '*' or
                    // '#'. For Korea, "01012345678" gives area "010" and local "12345678".
                    var regexCommon =
                        "^(?<area>" + regex + ")(?<number1>" + number1 + ")(?<number2>" + number2 + ")" + @default +
                        @"[,#;]?\s*((ext|extension|x)\.?\s*(?=\d))?0*(?<ext>[\d-]+|\*+|#+|\B(ext|extension|x)\.?)?$";
                    lstRegex.Add(regexCommon);
                }

            // COUNTRY CODE WORLD WIDE
            foreach (var s in PreferredCountryCodes)
                if (PatternMap.TryGetValue(s, out var pt2))
                    foreach (var pattern in pt2)
                    {
                        var (regex, number1, number2) = pattern;
                        // The world-wide form has the same shape with an optional "+" and the
                        // preferred country's code in front; its label list is only "ext" or "x".
                        // Because the prefix is optional, a bare number the requested country
                        // rejects can still match another country's entry and come back without a
                        // code.
                        var regexCommon =
                            @"^(\+(?<code>" + s + @"))?\s*(?<area>" + regex + ")(?<number1>" + number1 + ")(?<number2>" + number2 + ")" + @default +
                            @"[,#;]?\s*((ext|x)\.?\s*(?=\d))?0*(?<ext>[\d-]+|\*+|#+|\B(ext|x)\.?)?$";
                        lstRegex.Add(regexCommon);
                    }

            // The first regex that matches wins, so the requested country's own entries are always
            // tried before any preferred country's.
            foreach (var regexStr in lstRegex)
            {
                var m = Regex.Match(phoneNumberStr, regexStr, RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    // A group that is missing from the pattern or did not take part yields an
                    // empty Value, so each returned part is at worst empty.
                    var cc = m.Groups["code"].Value;
                    var ac = m.Groups["area"].Value;
                    // The two number groups are joined with no separator; Format may split them
                    // again.
                    var no = m.Groups["number1"].Value + m.Groups["number2"].Value;
                    var ext = m.Groups["ext"].Value;
                    return (cc, ac, no, ext);
                }
            }

            // When nothing matches, the whole untrimmed input is handed back as the local number,
            // so no text is lost.
            return (string.Empty, string.Empty, phoneNumberStr, string.Empty);
        }

        public static string Format(string countryCode, string areaCode, string localNumber, string extension)
        {
            var sb = new StringBuilder();

            if (!string.IsNullOrWhiteSpace(countryCode))
            {
                sb.Append("+");
                sb.Append(countryCode);
            }

            // US numbers get a bare area code and a '-' split; every other code gets the area in
            // parentheses and a space split.
            var delimiterPrefix = countryCode != CountryCode.UnitedStatesOfAmerica ? "(" : string.Empty;
            var delimiterSuffix = countryCode != CountryCode.UnitedStatesOfAmerica ? ")" : string.Empty;
            var delimiter = countryCode != CountryCode.UnitedStatesOfAmerica ? " " : "-";

            if (!string.IsNullOrWhiteSpace(areaCode))
            {
                // A space goes before a part only if text is already written, so the output never
                // starts with a space.
                if (sb.Length > 0) sb.Append(" ");
                sb.Append(delimiterPrefix);
                sb.Append(areaCode);
                sb.Append(delimiterSuffix);
            }

            if (!string.IsNullOrEmpty(localNumber))
            {
                if (sb.Length > 0) sb.Append(" ");
                // Only 7- or 8-character locals with no space are split before their last four
                // characters; "1234567" becomes "123 4567", or "123-4567" for the US. With a
                // non-US code cc, area "02" and local "1234567" give "+cc (02) 123 4567".
                if (localNumber.Length > 6 && localNumber.Length < 9 && !localNumber.Contains(" "))
                {
                    sb.Append(localNumber.Substring(0, localNumber.Length - 4));
                    sb.Append(delimiter);
                    sb.Append(localNumber.Substring(localNumber.Length - 4));
                }
                else
                {
                    sb.Append(localNumber);
                }
            }

            if (!string.IsNullOrWhiteSpace(extension))
            {
                // The "ext." label is added only after other text, with no space before the
                // extension, as in "... 123 4567 ext.12"; on its own the extension is written
                // bare.
                if (sb.Length > 0)
                {
                    sb.Append(" ");
                    sb.Append("ext.");
                }

                sb.Append(extension);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Joins area and local, strips leading spaces and zeros, then prepends the country code;
        /// cc, "010", "12345678" give "+cc1012345678". Inner spaces or hyphens are kept, and with
        /// an empty country code the result is "+" plus the trimmed digits.
        /// </summary>
        public static string ToE164Format(string countryCode, string areaCode, string localNumber)
        {
            var numberFormat = areaCode + localNumber;
            numberFormat = numberFormat.TrimStart(new[] { ' ', '0' });
            numberFormat = countryCode + numberFormat;

            // The '+' is added only when the country code did not already start with one, so "+cc"
            // and "cc" give the same result.
            if (!numberFormat.StartsWith("+")) numberFormat = "+" + numberFormat;

            return numberFormat;
        }

        public static bool IsValid((string countryCode, string areaCode, string localNumber, string extension) phoneNumber)
        {
            // Any non-blank country, area or extension counts as valid without checking the local
            // number at all.
            if (!string.IsNullOrWhiteSpace(phoneNumber.countryCode) ||
                !string.IsNullOrWhiteSpace(phoneNumber.areaCode) ||
                !string.IsNullOrWhiteSpace(phoneNumber.extension)) return true;

            if (string.IsNullOrWhiteSpace(phoneNumber.localNumber)) return false;

            // With only a local number, it must begin with a digit, '#', '*', '(' or ')'; the raw
            // input that Parse returns on no match passes only if it fits this pattern.
            if (!Regex.IsMatch(phoneNumber.localNumber, @"^[\d#*()]+[\d-#*() ]*$")) return false;
            return true;
        }
    }
}
