using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PELDEBEX.Utils.Common;

/// <summary>
/// Equality here uses == on object, which compares references, and hashing uses
/// the runtime identity hash of the reference.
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
        return RuntimeHelpers.GetHashCode(obj);
    }
}
