/*
 * Structural equality and hash helpers for lists, sets, arrays and dictionaries, in two families
 * with the same shape. The IsXEqual methods, together with GetListHashCode and
 * GetDictionaryHashCode, compare lists without regard to order and descend into list and
 * dictionary values found inside dictionaries. The EqualTo methods refuse bare collections in
 * their single-value form and leave each collection type to its own overload. The collection
 * comparers test nulls first, then counts, then items, and the hashers fold hashes with a
 * multiply-by-397 step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.Utils.Common
{
    public static partial class EquatableUtils
    {
        /// <summary>
        /// Blank or whitespace-only input yields default(T) rather than an exception; any other
        /// text goes to Enum.Parse, which throws when it names no member. Matching is
        /// case-sensitive unless ignoreCase is set, the opposite default to EnumUtils.Parse.
        /// </summary>
        public static T ParseEnum<T>(this string enumValue, bool ignoreCase = false)
        {
            if (String.IsNullOrWhiteSpace(enumValue))
            {
                return default(T);
            }

            return (T) Enum.Parse(typeof(T), enumValue, ignoreCase);
        }

        /// <summary>
        /// Passes true for ignoreOrder, so [1, 2] and [2, 1] compare equal.
        /// </summary>
        public static bool IsListEqual<T>(this IList<T> obj1, IList<T> obj2)
        {
            return IsListEqual(obj1, obj2, true);
        }

        /// <summary>
        /// Both arguments must be non-null, because ToList runs on them before IsListEqual reaches
        /// its null checks; the copies are then compared ignoring order.
        /// </summary>
        public static bool IsCollectionEqual<T>(ICollection<T> obj1, ICollection<T> obj2)
        {
            return IsListEqual(obj1.ToList(), obj2.ToList());
        }

        public static bool IsSetEqual<T>(ISet<T> set1, ISet<T> set2)
        {
            if (set1 == null && set2 == null)
            {
                return true;
            }

            if (set1 == null || set2 == null)
            {
                return false;
            }

            if (set1.Count != set2.Count)
            {
                return false;
            }

            // With equal counts, finding every member of set1 in set2 proves the sets equal;
            // Contains uses set2's own comparer.
            return set1.All(set2.Contains);
        }

        /// <summary>
        /// Null lists equal only each other. Ordered comparison pairs items by index; unordered
        /// comparison matches each item of list1 to a distinct item of list2, so duplicates must
        /// occur equally often, and [a, a] against [a, b] is false.
        /// </summary>
        public static bool IsListEqual<T>(IList<T> list1, IList<T> list2, bool ignoreOrder)
        {
            if (list1 == null && list2 == null)
            {
                return true;
            }

            if (list1 == null || list2 == null)
            {
                return false;
            }

            if (list1.Count != list2.Count)
            {
                return false;
            }

            if (ignoreOrder)
            {
                // Matching reorders a copy of list2, so the caller's list is left untouched.
                List<T> list = new List<T>(list2);

                for (Int32 i = 0; i < list1.Count; i++)
                {
                    Int32 j;
                    // Slots below i already hold the items matched to earlier list1 entries, so
                    // the search starts at i. Trace for list1 [a, b] and list2 [b, a]: at i = 0
                    // the match is found at j = 1 and swapped, giving [a, b]; at i = 1, b matches
                    // at j = 1.
                    for (j = i; j < list.Count; j++)
                    {
                        // IsObjectEqual lets a null item match a null one, as the ordered branch
                        // does.
                        if (list1[i].IsObjectEqual(list[j]))
                        {
                            // Swapping moves the match into slot i, marking it used, and moves the
                            // unmatched item from slot i to slot j, where later rounds still
                            // search it.
                            if (i != j)
                            {
                                var item = list[j];
                                list[j] = list[i];
                                list[i] = item;
                            }

                            break;
                        }
                    }

                    // The inner loop ran to the end without a break, so list1[i] has no unused
                    // counterpart.
                    if (j == list.Count)
                    {
                        return false;
                    }
                }
            }
            else
            {
                for (int i = 0; i < list1.Count; i++)
                {
                    // The same reference, including both null, counts as a match without calling
                    // Equals.
                    if (!ReferenceEquals(list1[i], list2[i]))
                    {
                        // Here only list2[i] can be non-null, so the pair differs.
                        if (list1[i] == null)
                        {
                            return false;
                        }

                        if (!list1[i].Equals(list2[i]))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Values are compared by reference first. Two list values are compared as unordered lists
        /// of objects, and two non-generic dictionary values recursively; anything else uses
        /// Equals. A failed list or dictionary comparison still falls back to Equals before
        /// returning false.
        /// </summary>
        public static bool IsDictionaryEqual<TKey, TValue>(this IDictionary<TKey, TValue> obj1, IDictionary<TKey, TValue> obj2)
        {
            if (obj1 == null && obj2 == null)
            {
                return true;
            }

            if (obj1 == null || obj2 == null)
            {
                return false;
            }

            if (obj1.Count != obj2.Count)
            {
                return false;
            }

            foreach (var item1 in obj1)
            {
                var item = obj1[item1.Key];

                // A key missing from obj2 means the dictionaries differ, even though the counts
                // match.
                if (!obj2.TryGetValue(item1.Key, out TValue otherItem))
                {
                    return false;
                }

                if (!ReferenceEquals(item, otherItem))
                {
                    if (item == null)
                    {
                        return false;
                    }

                    if (item is IList list)
                    {
                        if (otherItem is IList otherList)
                        {
                            if (IsListEqual(list.Cast<object>().ToList(), otherList.Cast<object>().ToList()))
                            {
                                continue;
                            }
                        }
                    }

                    if (item is IDictionary dictionary)
                    {
                        if (otherItem is IDictionary otherDictionary)
                        {
                            if (IsDictionaryEqual(dictionary, otherDictionary))
                            {
                                continue;
                            }
                        }
                    }

                    // Reached for plain values and for nested collections whose structural
                    // comparison failed or whose types differ.
                    if (!item.Equals(otherItem))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same algorithm as the generic overload, for non-generic dictionaries; it is also where
        /// that overload sends nested dictionary values.
        /// </summary>
        public static bool IsDictionaryEqual(IDictionary obj1, IDictionary obj2)
        {
            if (obj1 == null && obj2 == null)
            {
                return true;
            }

            if (obj1 == null || obj2 == null)
            {
                return false;
            }

            if (obj1.Count != obj2.Count)
            {
                return false;
            }

            foreach (DictionaryEntry item1 in obj1)
            {
                var item = obj1[item1.Key];

                // Contains is tested separately because an IDictionary indexer such as Hashtable's
                // returns null for a missing key, which would look the same as a stored null.
                if (!obj2.Contains(item1.Key))
                {
                    return false;
                }

                var otherItem = obj2[item1.Key];

                if (!ReferenceEquals(item, otherItem))
                {
                    if (item == null)
                    {
                        return false;
                    }

                    if (item is IList list)
                    {
                        if (otherItem is IList otherList)
                        {
                            if (IsListEqual(list.Cast<object>().ToList(), otherList.Cast<object>().ToList()))
                            {
                                continue;
                            }
                        }
                    }

                    if (item is IDictionary dictionary)
                    {
                        if (otherItem is IDictionary otherDictionary)
                        {
                            if (IsDictionaryEqual(dictionary, otherDictionary))
                            {
                                continue;
                            }
                        }
                    }

                    if (!item.Equals(otherItem))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Order-sensitive hash: each step multiplies by 397 and XORs in the next item's hash, and
        /// a null item adds 0 but still shifts. Trace for [1, 2] with Int32 hashes: 0 * 397 ^ 1 =
        /// 1, then 1 * 397 ^ 2 = 399. Overflow wraps in the default unchecked context. A null list
        /// gives 0, the same as an empty list.
        /// </summary>
        public static int GetListHashCode<T>(this IEnumerable<T> list)
        {
            if (list == null)
            {
                return 0;
            }

            int hashCode = 0;

            foreach (var item in list)
            {
                // Boxing to object lets the null-conditional call be written for any T, value
                // types included.
                var itemHashCode = ((Object) item)?.GetHashCode();
                if (itemHashCode.HasValue)
                {
                    hashCode = (hashCode * 397) ^ itemHashCode.Value;
                }
                else
                {
                    hashCode = (hashCode * 397) ^ 0;
                }
            }

            return hashCode;
        }

        /// <summary>
        /// Non-generic counterpart of the overload above, folding the item sequence with the same
        /// steps.
        /// </summary>
        public static int GetListHashCode(this IEnumerable list)
        {
            if (list == null)
            {
                return 0;
            }

            int hashCode = 0;

            foreach (var item in list)
            {
                var itemHashCode = item?.GetHashCode();
                if (itemHashCode.HasValue)
                {
                    hashCode = (hashCode * 397) ^ itemHashCode.Value;
                }
                else
                {
                    hashCode = (hashCode * 397) ^ 0;
                }
            }

            return hashCode;
        }

        /// <summary>
        /// Each entry is hashed from 0 and XORed into the hash of the others, so two equal
        /// dictionaries that enumerate differently hash alike, as IsDictionaryEqual needs.
        /// </summary>
        public static int GetDictionaryHashCode<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)
        {
            if (dictionary == null)
            {
                return 0;
            }

            int hashCode = 0;

            foreach (var item in dictionary)
            {
                var others = hashCode;
                hashCode = 0;
                // A null key makes the whole expression null, and ?? 0 then resets the entry's
                // hash to 0 rather than mixing in 0.
                hashCode = ((hashCode * 397) ^ item.Key?.GetHashCode()) ?? 0;

                if (item.Value is IList list)
                {
                    // Nested lists are hashed as the sum of their items, which ignores order as
                    // IsDictionaryEqual does when it compares them.
                    hashCode = (hashCode * 397) ^ list.Cast<object>().Aggregate(0, (sum, element) => sum + (element?.GetHashCode() ?? 0));
                }
                else
                {
                    if (item.Value is IDictionary internalDictionary)
                    {
                        hashCode = (hashCode * 397) ^ (internalDictionary.GetDictionaryHashCode());
                    }
                    else
                    {
                        // A null value resets the entry's hash to 0 in the same way, discarding
                        // what the key contributed.
                        hashCode = ((hashCode * 397) ^ item.Value?.GetHashCode()) ?? 0;
                    }
                }

                // With entry hashes 5 and 3, either enumeration order gives 5 ^ 3 = 6.
                hashCode ^= others;
            }

            return hashCode;
        }

        /// <summary>
        /// Nested IDictionary values from either overload are hashed through this method.
        /// </summary>
        public static int GetDictionaryHashCode(this IDictionary dictionary)
        {
            if (dictionary == null)
            {
                return 0;
            }

            int hashCode = 0;

            foreach (DictionaryEntry item in dictionary)
            {
                var others = hashCode;
                hashCode = 0;
                hashCode = ((hashCode * 397) ^ item.Key?.GetHashCode()) ?? 0;

                if (item.Value is IList list)
                {
                    hashCode = (hashCode * 397) ^ list.Cast<object>().Aggregate(0, (sum, element) => sum + (element?.GetHashCode() ?? 0));
                }
                else
                {
                    if (item.Value is IDictionary internalDictionary)
                    {
                        hashCode = (hashCode * 397) ^ (internalDictionary.GetDictionaryHashCode());
                    }
                    else
                    {
                        hashCode = ((hashCode * 397) ^ item.Value?.GetHashCode()) ?? 0;
                    }
                }

                hashCode ^= others;
            }

            return hashCode;
        }

        /// <summary>
        /// The same reference, including both null, is equal; otherwise a null item1 is unequal,
        /// and item1.Equals decides the rest.
        /// </summary>
        public static bool IsObjectEqual<T>(this T item1, T item2)
        {
            if (ReferenceEquals(item1, item2))
            {
                return true;
            }

            if (ReferenceEquals(item1, null))
            {
                return false;
            }

            return item1.Equals(item2);
        }

        /// <summary>
        /// For single values only: an IList or IDictionary on either side throws
        /// ArgumentOutOfRangeException. This catches collections that reach this overload under a T
        /// such as object.
        /// </summary>
        public static bool EqualTo<T>(this T item1, T item2)
        {
            if (item1 is IList)
            {
                throw new ArgumentOutOfRangeException("item1", "Use IList.EqualTo() for Collection/List compare!");
            }

            if (item1 is IDictionary)
            {
                throw new ArgumentOutOfRangeException("item1", "Use IDictionary.EqualTo() for Dictionary compare!");
            }

            if (item2 is IList)
            {
                throw new ArgumentOutOfRangeException("item2", "Use IList.EqualTo() for Collection/List compare!");
            }

            if (item2 is IDictionary)
            {
                throw new ArgumentOutOfRangeException("item2", "Use IDictionary.EqualTo() for Dictionary compare!");
            }

            // object.Equals treats two nulls as equal and a single null as unequal before calling
            // the first argument's Equals.
            return Equals(item1, item2);
        }

        /// <summary>
        /// Null and count checks happen here; the item comparison runs on List copies of both
        /// collections.
        /// </summary>
        public static bool EqualTo<T>(this ICollection<T> collection1, ICollection<T> collection2)
        {
            if (collection1 == null && collection2 == null)
            {
                return true;
            }

            if (collection1 == null || collection2 == null)
            {
                return false;
            }

            if (collection1.Count != collection2.Count)
            {
                return false;
            }

            return EqualTo<T>(collection1.ToList(), collection2.ToList());
        }

        /// <summary>
        /// The IEquatable&lt;T&gt; constraint lets SequenceEqual compare elements by value in index
        /// order, so [1, 2] and [2, 1] differ.
        /// </summary>
        public static bool EqualTo<T>(this T[] array1, T[] array2) where T : System.IEquatable<T>
        {
            if (array1 == null && array2 == null)
            {
                return true;
            }

            if (array1 == null || array2 == null)
            {
                return false;
            }

            if (array1.Length != array2.Length)
            {
                return false;
            }

            ReadOnlySpan<T> span1 = new ReadOnlySpan<T>(array1);
            ReadOnlySpan<T> span2 = new ReadOnlySpan<T>(array2);
            return span1.SequenceEqual(span2);
        }

        /// <summary>
        /// Sets reach the item comparison as List copies, after the null and count checks.
        /// </summary>
        public static bool EqualTo<T>(this ISet<T> set1, ISet<T> set2)
        {
            if (set1 == null && set2 == null)
            {
                return true;
            }

            if (set1 == null || set2 == null)
            {
                return false;
            }

            if (set1.Count != set2.Count)
            {
                return false;
            }

            return EqualTo<T>(set1.ToList(), set2.ToList());
        }

        public static bool EqualTo<T>(this IList<T> list1, IList<T> list2)
        {
            return list1.EqualTo(list2, true);
        }

        /// <summary>
        /// Like IsDictionaryEqual, but nested list values are compared through the EqualTo list
        /// form, and nested dictionaries get no special case, so their own Equals decides.
        /// </summary>
        public static bool EqualTo<TKey, TValue>(this IDictionary<TKey, TValue> dictionary1, IDictionary<TKey, TValue> dictionary2)
        {
            if (dictionary1 == null && dictionary2 == null)
            {
                return true;
            }

            if (dictionary1 == null || dictionary2 == null)
            {
                return false;
            }

            if (dictionary1.Count != dictionary2.Count)
            {
                return false;
            }

            foreach (var item1 in dictionary1)
            {
                var item = dictionary1[item1.Key];

                // Testing ContainsKey before the indexer avoids the KeyNotFoundException that a
                // generic dictionary throws for a missing key.
                if (!dictionary2.ContainsKey(item1.Key))
                {
                    return false;
                }

                var otherItem = dictionary2[item1.Key];

                if (!ReferenceEquals(item, otherItem))
                {
                    if (item == null)
                    {
                        return false;
                    }

                    if (item is IList list)
                    {
                        if (otherItem is IList otherList)
                        {
                            if (EqualTo<object>(list.Cast<object>().ToList(), otherList.Cast<object>().ToList()))
                            {
                                continue;
                            }
                        }
                    }

                    if (!item.Equals(otherItem))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Order-sensitive fold over the items, combining each as previous * 397 ^ item hash; items
        /// that IsDefault reports as default add 0. A null list gives 0.
        /// </summary>
        public static int GetObjectHashCode<T>(this IList<T> list)
        {
            if (list == null)
            {
                return 0;
            }

            int hashCode = 0;

            foreach (var item in list)
            {
                // Casting to object binds the single-value overload below, so even an item that is
                // itself a list uses its own GetHashCode.
                hashCode = ((object) item).GetObjectHashCode(hashCode);
            }

            return hashCode;
        }

        /// <summary>
        /// Since * binds tighter than ^, this is (baseHashCode * 397) ^ listHash; with base 1 and
        /// list hash 2 the result is 399.
        /// </summary>
        public static int GetObjectHashCode<T>(this IList<T> list, int baseHashCode)
        {
            return baseHashCode * 397 ^ list.GetObjectHashCode();
        }

        /// <summary>
        /// Non-generic counterpart: base * 397, XORed with the non-generic list hash below.
        /// </summary>
        public static int GetObjectHashCode(this IList list, int baseHashCode)
        {
            return baseHashCode * 397 ^ list.GetObjectHashCode();
        }

        public static int GetObjectHashCode(this IList list)
        {
            if (list == null)
            {
                return 0;
            }

            int hashCode = 0;

            foreach (var item in list)
            {
                hashCode = item.GetObjectHashCode(hashCode);
            }

            return hashCode;
        }

        /// <summary>
        /// Folds in enumeration order, key then value for each entry, so two equal dictionaries
        /// that enumerate differently can hash differently. List values are hashed as ordered
        /// lists.
        /// </summary>
        public static int GetObjectHashCode<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)
        {
            if (dictionary == null)
            {
                return 0;
            }

            int hashCode = 0;

            foreach (var item in dictionary)
            {
                // The key goes through the single-value overload, so a key that IsDefault reports
                // as default adds 0.
                hashCode = item.Key.GetObjectHashCode(hashCode);

                if (item.Value is IList itemList)
                {
                    hashCode = itemList.GetObjectHashCode(hashCode);
                }
                else
                {
                    // Any other value, nested dictionaries included, uses its own GetHashCode
                    // through the single-value overload.
                    hashCode = item.Value.GetObjectHashCode(hashCode);
                }
            }

            return hashCode;
        }

        public static int GetObjectHashCode<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, int baseHashCode)
        {
            return baseHashCode * 397 ^ dictionary.GetObjectHashCode();
        }

        /// <summary>
        /// Values for which ObjectExtensions.IsDefault returns true hash to 0; all others use their
        /// own GetHashCode.
        /// </summary>
        public static int GetObjectHashCode<T>(this T obj)
        {
            if (!ObjectExtensions.IsDefault(obj))
            {
                return obj.GetHashCode();
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Combines as (baseHashCode * 397) ^ the value's hash, the step every fold in this family
        /// uses.
        /// </summary>
        public static int GetObjectHashCode<T>(this T obj, int baseHashCode)
        {
            return baseHashCode * 397 ^ obj.GetObjectHashCode();
        }
    }
}
