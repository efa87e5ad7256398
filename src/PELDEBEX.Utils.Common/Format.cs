/*
 * Static helpers that turn dates, byte counts, durations, subjects, file names, addresses and enum
 * values into display text. The subject overloads join a trimmed subject with FormatSize or
 * FormatDuration. For storage they pass the result through FormatFilename, which
 * GetFriendlyFileName also uses. The class keeps no state, so the methods can be called in any
 * order. Number and pattern output follows CultureInfo.CurrentCulture.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace PELDEBEX.Utils.Common
{
    public static class Format
    {
        /// <summary>
        /// Returns the ISO8601 Date and Time format (seconds granularity)
        /// </summary>
        /// <param name="dateTime">the date to be formatted</param>
        /// <returns></returns>
        public static string FormatISODateTime(DateTime dateTime)
        {
            // The year is written unpadded and the other fields as two digits, with a hyphen
            // between the date and the time. No separators, fraction or time zone are written, and
            // dateTime.Kind is ignored.
            return string.Format("{0}{1:d2}{2:d2}-{3:d2}{4:d2}{5:d2}", dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
        }

        public static string FormatSize(long lSize)
        {
            // Every value below 1024 lands here, including negative ones, and any of them except
            // exactly zero is shown as "1 KB".
            if (lSize < 1024) //less than 1 KB
            {
                if (lSize == 0)
                    return @"Empty file";
                else
                    return @"1 KB"; //0KB is not friendly
            }
            else if (lSize < 1536L * 1024) //off to KB, between 1 KB to 1.5 MB
            {
                // Rounds up, so 1025 bytes gives 1.0009 KB and prints "2 KB". The largest value in
                // this band is 1536 KB.
                long iSize = (long)Math.Ceiling(lSize / 1024.0);
                return string.Format("{0} KB", iSize);
            }
            else if (lSize < 1536L * 1024 * 1024) //off to MB, between 1.5 MB to 1.5 GB
            {
                // One decimal, rounded, with the culture's decimal separator. For example, 1572864
                // bytes gives "1.5 MB".
                double dSize = lSize / (1024 * 1024.0);
                return string.Format("{0:F1} MB", dSize);
            }
            else
            {
                // Reached from 1.5 GB upward. The value is shown to one decimal with no larger
                // unit.
                double dblSize = lSize / (1024.0 * 1024.0 * 1024.0);
                return string.Format("{0:F1} GB", dblSize);
            }
        }

        public static string FormatDuration(TimeSpan ts)
        {
            // Only positive components are appended, and milliseconds are dropped. Each part ends
            // with a space, so 65 seconds gives "1 minute 5 seconds " with a trailing space.
            StringBuilder str = new StringBuilder();
            if (ts.Days > 0)
            {
                str.Append(ts.Days);
                str.Append(ts.Days == 1 ? " day " : " days ");
            }

            if (ts.Hours > 0)
            {
                str.Append(ts.Hours);
                str.Append(ts.Hours == 1 ? " hour " : " hours ");
            }

            if (ts.Minutes > 0)
            {
                str.Append(ts.Minutes);
                str.Append(ts.Minutes == 1 ? " minute " : " minutes ");
            }

            if (ts.Seconds > 0)
            {
                str.Append(ts.Seconds);
                str.Append(ts.Seconds == 1 ? " second " : " seconds ");
            }
                               
            // Reached for spans under one second, zero, or negative spans, because every component
            // is then zero or below.
            if(str.Length == 0)
                str.Append("zero timestamp");
            return str.ToString();
        }

        /// <summary>
        /// Determines whether the specified file name is valid.
        /// </summary>
        /// <param name="filename">The file name.</param>
        /// <returns>True if and only if the file name is valid.</returns>
        public static bool IsValidFileName(string filename)
        {
            // The invalid set comes from the running platform. An empty name returns true, and a
            // null name throws when enumerated.
            IList<char> InvalidChars = System.IO.Path.GetInvalidFileNameChars();
            foreach (char c in filename)
            {
                if (InvalidChars.Contains(c))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Formats file name to be suited for file storage
        /// </summary>
        /// <param name="filename">The file name to be formatted.</param>
        /// <returns>Properly formatted file name</returns>
        public static string FormatFilename(string filename)
        {
            // Each invalid character is replaced one for one with an underscore, so the length
            // never changes. For example, "a/b" becomes "a_b".
            char[] InvalidChars = System.IO.Path.GetInvalidFileNameChars();
            StringBuilder user = new StringBuilder(filename);

            for (int i = 0; i < user.Length; i++)
            {
                if (InvalidChars.Contains(user[i]))
                    user[i] = '_';
            }
            // Only an empty input reaches this, since the replacement keeps the length.
            if (user.Length == 0)
                return "missing";

            return user.ToString();
        }

        /// <summary>
        /// Returns "No Subject" if subject is empty.
        /// </summary>
        /// <param name="subject">the subject</param>
        /// <returns></returns>
        public static string FormatSubject(string subject)
        {
            // A whitespace-only subject counts as missing. A real subject is returned untrimmed,
            // unlike in the other overloads.
            if (!string.IsNullOrWhiteSpace(subject))
                return subject;
            return "No Subject";
        }

        public static string FormatSubject(string subject, long size)
        {
            return FormatSubject(subject, size, false);
        }

        public static string FormatSubject(string subject, long size, bool forFileSystem)
        {
            // For example, "  Report " with 2048 bytes gives "Report (2 KB)". Here the file-system
            // cleanup is optional.
            string finalSubject = string.Format("{0} ({1})", string.IsNullOrWhiteSpace(subject) ? "No Subject" : subject.Trim(), FormatSize(size));
            if (!forFileSystem) return finalSubject;

            finalSubject = FormatFilename(finalSubject);
            if (finalSubject.Length == 0)
                finalSubject = "No Subject";
            return finalSubject;
        }

        //formats the subject so that it can be saved in the file system
        public static string FormatSubject(string subject, TimeSpan timespan)
        {
            // This overload is always sanitized. For example, "Call" with 65 seconds gives "Call
            // (1 minute 5 seconds )", with a space before the parenthesis that comes from
            // FormatDuration.
            string finalSubject = string.Format("{0} ({1})", string.IsNullOrWhiteSpace(subject) ? "No Subject" : subject.Trim(), FormatDuration(timespan));
            finalSubject = FormatFilename(finalSubject);
            if (finalSubject.Length == 0)
                finalSubject = "No Subject";
            return finalSubject;
        }

        public static string GetFriendlyFileName(string name, int maxLength)
        {
            // Blank or whitespace names are replaced before sanitizing, so the placeholder itself
            // is kept.
            string newName = (string.IsNullOrWhiteSpace(name) ? "Missing Name" : name.Trim()) ?? "";
            newName = FormatFilename(newName);
            if (newName.Length == 0)
                newName = "Missing Name";
            if (newName.Length > maxLength)
            {
                // Truncation happens after sanitizing, so the result never exceeds maxLength. A
                // maxLength of zero gives an empty string, and a negative value makes Substring
                // throw.
                newName = newName.Substring(0, maxLength);
            }
            return newName;
        }

        /// <summary>
        /// Capitalizes the starting letter of every word
        /// </summary>
        /// <param name="str">The str.</param>
        /// <returns></returns>
        public static string CapFirstLetter(string str)
        {
            if (string.IsNullOrEmpty(str))
                return str;

            StringBuilder fmtStr = new StringBuilder(str);
            // Any non-letter ends a word, and a run of leading non-letters keeps the flag set
            // until the first letter. For example, "hELLO o'neil" gives "Hello O'Neil", and "3rd"
            // gives "3Rd".
            bool bCapNext = true;
            for (int i = 0; i < fmtStr.Length; i++)
            {
                if (bCapNext)
                {
                    if (char.IsLetter(fmtStr[i]))
                    {
                        fmtStr[i] = char.ToUpper(fmtStr[i]);
                        bCapNext = false; //cap already. 
                    }
                }
                else //not cap next, make all lower case
                {
                    if (char.IsLetter(fmtStr[i]))
                        fmtStr[i] = char.ToLower(fmtStr[i]);
                    else
                        bCapNext = true; //make the next letter cap
                }
            }
            return fmtStr.ToString();
        }

        public static string[] FilterEmptyString(string[] lines)
        {
            List<string> ss = new List<string>();
            foreach (string s in lines)
            {
                // Kept lines are trimmed on both sides and whitespace-only lines are dropped. A
                // null element or a null array throws.
                if (s.Trim().Length != 0)
                    ss.Add(s.Trim()); //Assume leading space is not needed.
            }
            // Reassigning the parameter leaves the caller's array untouched; the new array is what
            // callers get.
            lines = ss.ToArray();
            return lines;
        }

        public static string GetNumericalString(string str)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                // char.IsNumber also accepts Unicode numerals beyond 0-9. Star and hash are kept,
                // so "(12) 3-4*5#" gives "1234*5#".
                if (char.IsNumber(str, i) || str[i] == '*' || str[i] == '#')
                {
                    sb.Append(str[i]);
                }
            }
            if (sb.Length != 0)
                return sb.ToString();
            return "";
        }

        /// <summary>
        /// Formats the post address
        /// </summary>
        /// <param name="street1">The street1.</param>
        /// <param name="street2">The street2.</param>
        /// <param name="street3">The street3.</param>
        /// <param name="street4">The street4.</param>
        /// <param name="city">The city.</param>
        /// <param name="province">The province.</param>
        /// <param name="country">The country.</param>
        /// <param name="postalCode">The postal code.</param>
        /// <returns></returns>
        public static string FormatPostAddress(string street1, string street2, string street3, string street4, string city, string province, string country, string postalCode)
        {
            // Every non-empty part after street1 gets a ", " prefix. Whitespace-only parts are not
            // treated as empty and still add a separator.
            string ret = 
                (string.IsNullOrEmpty(street1) ? "" : street1) +
                (string.IsNullOrEmpty(street2) ? "" : ", " + street2) +
                (string.IsNullOrEmpty(street3) ? "" : ", " + street3) +
                (string.IsNullOrEmpty(street4) ? "" : ", " + street4) +
                (string.IsNullOrEmpty(city) ? "" : ", " + city) +
                (string.IsNullOrEmpty(province) ? "" : ", " + province) +
                (string.IsNullOrEmpty(country) ? "" : ", " + country) + 
                (string.IsNullOrEmpty(postalCode) ? "" : ", " + postalCode);

            // Trimming commas and spaces from both ends removes the separator left when street1 is
            // empty, so ", Town" becomes "Town". It also strips those characters from the edges of
            // the first and last fields themselves.
            return ret.Trim(new char[] { ',', ' ' });
        }

        public static string GetDescription(Enum value)
        {
            // value must be a single named member of its enum, because GetField looks it up by its
            // ToString name. Without a DescriptionAttribute, the member name is returned.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length == 0)
                return value.ToString();
            return attributes[0].Description;
        }

        public static string GetCategory(Enum value)
        {
            // This follows the same lookup as GetDescription, reading CategoryAttribute instead
            // and falling back to the member name.
            CategoryAttribute[] attributes = (CategoryAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(CategoryAttribute), false);
            if (attributes.Length == 0)
                return value.ToString();
            return attributes[0].Category;
        }

        //shortimepattern
        public static string GetShortTimeFormat()
        {
            // The result follows the current thread's culture, so it can differ between threads or
            // users.
            return CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
        }

        public static string GetDateTimeFormat()
        {
            // This returns a format pattern for DateTime.ToString, not a formatted date. It joins
            // the short date pattern and the long time pattern with a space.
            string time = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
            return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + time;
        }
    }
}
