/*
 * Adds each item of a sequence to a set; a null sequence adds nothing.
 */
using System.Collections.Generic;

namespace PELDEBEX.Utils.Common;

public static class SetExtensions
{
    public static void AddRange<T>(this ISet<T> list, IEnumerable<T>? collection)
    {
        if(collection == null) return;
        foreach (T item in collection)
        {
            list.Add(item);
        }
    }
}
