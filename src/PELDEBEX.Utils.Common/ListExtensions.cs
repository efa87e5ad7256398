/*
 * Splits lists and sets into fixed-size chunks, and adds IList helpers that add a range or skip
 * null, blank or default items. Every Split overload copies its source into a List and uses the
 * List version.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.Utils.Common
{
    public static class ListExtensions
    {
        /// <summary>
        /// Chunks are new lists from GetRange, in source order, each holding size items except a
        /// shorter last one; null or empty input yields an empty result. Trace for 4500 items and
        /// size 2000: chunks start at 0, 2000 and 4000, and the last holds 500.
        /// </summary>
        public static IList<IList<T>> Split<T>(this List<T> srcList, int size = 2000)
        {
            List<IList<T>> listResult = new List<IList<T>>();
            if (srcList == null || srcList.Count == 0) return listResult;
            for (int i = 0; ; i++)
            {
                List<T> sub;
                if ((i + 1) * size <= srcList.Count)
                {
                    int listIndex = i * size;
                    sub = srcList.GetRange(listIndex, size);
                    listResult.Add(sub);
                    // An exact multiple, such as 4000 items, stops here, so no empty chunk
                    // follows.
                    if ((i + 1) * size == srcList.Count)
                    {
                        break;
                    }
                }
                else
                {
                    int listIndex = i * size;
                    var rangeSize = srcList.Count - listIndex;
                    sub = srcList.GetRange(listIndex, rangeSize);
                    listResult.Add(sub);
                    break;
                }
            }

            return listResult;
        }

        /// <summary>
        /// Chunks follow the set's enumeration order.
        /// </summary>
        public static IList<IList<T>> Split<T>(this HashSet<T> srcList, int size = 2000)
        {
            return srcList.ToList().Split(size);
        }

        public static IList<IList<T>> Split<T>(this IList<T> srcList, int size = 2000)
        {
            return srcList.ToList().Split(size);
        }

        public static Boolean ContainsInvariant(this IList<String> list, String value, Boolean ignoreCase = true)
        {
            if (!ignoreCase)
            {
                // Without ignoreCase this is an ordinary, exact Contains.
                return list.Contains(value);
            }

            return list.Any(s => StringUtils.EqualsInvariant(s, value));
        }

        public static void AddRange<T>(this IList<T> list, IEnumerable<T> collection)
        {
            // A null collection is ignored rather than throwing.
            if (collection == null)
            {
                return;
            }

            // A List<T> takes the items in one bulk AddRange; other lists get them one Add at a
            // time.
            if (list is List<T> innerList)
            {
                innerList.AddRange(collection);
            }
            else
            {
                foreach (T obj in collection)
                {
                    list.Add(obj);
                }
            }
        }

        public static void AddIfNotDefault<T>(this IList<T> list, T item)
        {
            if (!item.IsDefault())
            {
                list.Add(item);
            }
        }

        /// <summary>
        /// Null, empty and whitespace-only strings are skipped.
        /// </summary>
        public static void AddIfNotNullOrWhiteSpace(this IList<String> list, String item)
        {
            if (!String.IsNullOrWhiteSpace(item))
            {
                list.Add(item);
            }
        }
    }
}
