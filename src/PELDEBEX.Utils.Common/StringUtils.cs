/*
 * Extension helpers that reshape strings: case-insensitive compare and search, splitting and
 * joining at case boundaries, character filtering, truncation, and a brace template formatter.
 * FormatString walks the input once, copying plain characters. It hands each brace to local
 * functions, which replace a braced tag via the caller's converter or unescape doubled braces.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace PELDEBEX.Utils.Common;

public static class StringUtils
{
    public const string CharsetUtf8 = "utf-8";

    /// <summary>
    /// Uses ordinal case-insensitive comparison, so culture rules do not apply.
    /// </summary>
    public static bool EqualsInvariant(this string operand, string checkAgainst) => string.Compare(operand, checkAgainst, StringComparison.OrdinalIgnoreCase) == 0;

    public static bool ContainsInvariant(this string str, string substring) => str.IndexOf(substring, StringComparison.OrdinalIgnoreCase) >= 0;

    public static string[] SplitCamelCase(this string text)
    {
        // Null or empty input gives a one-element array holding null.
        if(string.IsNullOrEmpty(text)) return new string[1];

        // Splits without consuming characters at lowercase-to-uppercase and letter-to-nonletter
        // boundaries, e.g. "fooBar2Baz" gives "foo", "Bar", "2Baz".
        return Regex.Split(text, @"(?:(?<=[a-z])(?=[A-Z]))|(?:(?<=[A-Za-z])(?=[^A-Za-z]))");
    }

    public static string SpaceToUnderscore(this string value) => value.Replace(' ', '_');

    /// <summary>
    /// Letters and digits survive while punctuation, whitespace and symbols drop, e.g. "a-b 1!"
    /// gives "ab1".
    /// </summary>
    public static string OnlyLetters(this string input) => input.Where(c => !(Char.IsPunctuation(c) || Char.IsWhiteSpace(c) || Char.IsSymbol(c))).Aggregate("", (current, c) => current + c);

    public static string Truncate(this string input, int maxLength)
    {
        if (input.Length <= maxLength)
        {
            return input;
        }
        else
        {
            // The ellipsis is added after the cut, so the result can be maxLength + 3 long, e.g.
            // "abcdef" with 3 gives "abc...".
            return input.Substring(0, maxLength) + "...";
        }
    }

    /// <summary>
    /// Each uppercase letter after the first gets an underscore, then everything is lowercased,
    /// e.g. "UserID" gives "user_i_d".
    /// </summary>
    public static string CamelToUnder(this string operand) =>
        String.Concat(operand.Select((x,i) => i > 0 && Char.IsUpper(x) ? "_" + x.ToString() : x.ToString())).ToLower();

    public static string SeparateWithSpace(this string operand) =>
        String.Concat(operand.Select((x, i) => i > 0 && Char.IsUpper(x) ? " " + x.ToString() : x.ToString()));

    public static string RemoveSpecialCharacters(string str)
    {
        StringBuilder sb = new StringBuilder();
        foreach (char c in str)
        {
            // Only ASCII letters, digits and underscore are kept, e.g. "a-b_1!" gives "ab_1".
            if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '_')
            {
                sb.Append(c);
            }
        }
        return sb.ToString();
    }

    public static string LowercaseFirst(this string operand)
    {
        if (String.IsNullOrEmpty(operand)) { return String.Empty; }
        return String.Concat(Char.ToLower(operand[0]).ToString(), operand.Substring(1));
    }

    public static string AddPrefixAndCamelCase(this string operand)
    {
        if (String.IsNullOrEmpty(operand)) { return String.Empty; }

        // Only the first character is lowered after the prefix, e.g. "Name" gives "Getname".
        return "Get" + operand.LowercaseFirst();
    }

    public static string ToCapitalCase(this string word)
    {
        if (word == null)
            return null;
        if (word.Length == 0)
            return word;

        var builder = new StringBuilder(word.Length);
        var first = Char.IsUpper(word[0]) ? word[0] : Char.ToUpper(word[0]);
        builder.Append(first);
        for (var i = 1; i < word.Length; i++)
        {
            // Every character after the first is lowered, e.g. "hELLO" gives "Hello".
            builder.Append(!Char.IsLower(word[i]) ? Char.ToLower(word[i]) : word[i]);
        }
        return builder.ToString();
    }

    /// <summary>
    /// FormatString
    /// </summary>
    static public string FormatString(this string originalStr, Func<string, string> convertFunc)
    {
        // Null, empty or whitespace-only input is returned as is, with no converter calls.
        if (string.IsNullOrWhiteSpace(originalStr))
        {
            return originalStr;
        }
        var sbRes = new StringBuilder();
        int i = 0;
        while (i < originalStr.Length)
        {
            char c = originalStr[i];
            switch (c)
            {
                case '{':
                case '}':
                    // The index moves past the brace first, so each handler sees the character
                    // after it. E.g. "a{x}b{{" with an upper-casing converter yields "aXb{".
                    i = i + 1;
                    if (c == '}')
                        CloseBraceProcessor(originalStr, ref i, sbRes);
                    else if (c == '{')
                        OpenBraceProcessor(originalStr, ref i, sbRes, convertFunc);
                    break;

                default:
                    sbRes.Append(c);
                    i = i + 1;
                    break;
            }
        }
        return sbRes.ToString();

        #region Inner procedure
        void OpenBraceProcessor(string originalStr, ref int i, StringBuilder sbRes, Func<string, string> convertFunc)
        {
            if (i >= originalStr.Length)
                throw new ApplicationException($"{originalStr} String format is not correct");

            // A second '{' is an escaped brace and is emitted literally.
            if (originalStr[i] == '{')
            {
                sbRes.Append('{');
                i = i + 1;
                return;
            }

            ParameterHandler(originalStr, ref i, sbRes, convertFunc);
        }

        void ParameterHandler(string originalStr, ref int i, StringBuilder sbRes, Func<string, string> convertFunc)
        {
            var sbTag = new StringBuilder();
            while (i < originalStr.Length)
            {
                char c = originalStr[i];
                if (c == '}')
                    break;
                // A '{' inside a tag, a missing closing '}', or an empty tag such as "{}" all
                // throw ApplicationException.
                if (c == '{')
                    throw new ApplicationException($"{originalStr} String format is not correct");
                sbTag.Append(c);
                i = i + 1;
            }
            if (i == originalStr.Length)
                throw new ApplicationException($"{originalStr} String format is not correct");
            // Skips the closing brace so scanning resumes after the tag.
            i = i + 1;
            
            //Invoke the method to convert the string
            if (sbTag.Length == 0)
                throw new ApplicationException($"{originalStr} String format is not correct");
            string convertRes = convertFunc(sbTag.ToString());

            sbRes.Append(convertRes);
        }

        void CloseBraceProcessor(string originalStr, ref int i, StringBuilder sbRes)
        {
            // A '}' must be doubled; a lone one throws.
            if (i >= originalStr.Length || originalStr[i] != '}')
            {
                throw new ApplicationException($"{originalStr} String format is not correct");
            }

            sbRes.Append('}');
            i = i + 1;
        }
        #endregion
    }
}
