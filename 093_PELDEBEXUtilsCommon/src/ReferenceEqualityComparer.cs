using System;
using System.Collections.Generic;

namespace PELDEBEX.Utils.Common;

/// <summary>
/// Despite the name, equality here uses == on object, which compares references, but hashing uses
/// the object's own GetHashCode.
/// </summary>
public class ReferenceEqualityComparer : EqualityComparer<Object>
{
    public override bool Equals(object x, object y)
    {
        return x == y;
    }

    /// <summary>
    /// Null hashes to 0 so null keys can be stored without calling a method on them.
    /// </summary>
    public override int GetHashCode(object obj)
    {
        if (obj == null) return 0;
        return obj.GetHashCode();
    }
}
