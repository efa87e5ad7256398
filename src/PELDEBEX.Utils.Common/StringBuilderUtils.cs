/*
 * Searches a StringBuilder for a character without converting it to a string, forward or backward
 * from a start index. Case can be ignored by comparing upper-cased forms under a culture that
 * defaults to invariant.
 */
using System;
using System.Text;

namespace PELDEBEX.Utils.Common;

public static class StringBuilderUtils
{
    public static int LastIndexOf(this StringBuilder sb, char find, int startIndex = -1, bool ignoreCase = false, System.Globalization.CultureInfo? culture = null)
    {
        if (sb is null)
            throw new ArgumentNullException(nameof(sb));

        // An empty builder returns -1 before the start index is checked.
        if (sb.Length == 0)
            return -1;

        // -1 is the default meaning "start from the last character", e.g. length 5 starts at index
        // 4 and scans down to 0.
        if (startIndex == -1)
            startIndex = sb.Length - 1;

        if(startIndex < 0 || startIndex >= sb.Length)
            throw new ArgumentException($"{nameof(startIndex)} is out of bounds", nameof(sb));

        if (culture is null)
            culture = System.Globalization.CultureInfo.InvariantCulture;

        int ret = -1;

        // The target is upper-cased once here and each character at every step, so 'a' finds 'A'.
        if (ignoreCase)
            find = char.ToUpper(find, culture);

        for (int i = startIndex; i >= 0; i--)
        {
            char? current = ignoreCase ? char.ToUpper(sb[i], culture) : sb[i];

            if (find == current)
            {
                ret = i;
                break;
            }
        }

        return ret;
    }

    public static int IndexOf(this StringBuilder sb, char find, int startIndex = 0, bool ignoreCase = false, System.Globalization.CultureInfo? culture = null)
    {
        if (sb is null)
            throw new ArgumentNullException(nameof(sb));

        if (sb.Length == 0)
            return -1;

        // Unlike LastIndexOf, there is no sentinel: startIndex must lie in 0..Length-1 or it
        // throws.
        if (startIndex < 0 || startIndex >= sb.Length)
            throw new ArgumentException($"{nameof(startIndex)} is out of bounds", nameof(sb));

        if (culture is null)
            culture = System.Globalization.CultureInfo.InvariantCulture;

        int ret = -1;

        if (ignoreCase)
            find = char.ToUpper(find, culture);

        for (int i = startIndex; i < sb.Length; i++)
        {
            char? current = ignoreCase ? char.ToUpper(sb[i], culture) : sb[i];

            if (find == current)
            {
                ret = i;
                break;
            }
        }

        return ret;
    }
}
