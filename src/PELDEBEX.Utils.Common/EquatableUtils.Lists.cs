using System.Collections.Generic;

namespace PELDEBEX.Utils.Common
{
    // The other part of partial class EquatableUtils (EquatableUtils.cs).
    public static partial class EquatableUtils
    {
        public static bool EqualTo<T>(this IList<T> list1, IList<T> list2, bool ignoreOrder)
        {
            return IsListEqual(list1, list2, ignoreOrder);
        }
    }
}
