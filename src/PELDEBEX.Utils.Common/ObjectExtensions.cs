/*
 * Reports whether a value is null or equals its type's default value.
 */
namespace PELDEBEX.Utils.Common;

public static class ObjectExtensions
{
    public static bool IsDefault<T>(this T item)
    {
        if (item is null) return true;
        if (item.Equals(default(T))) return true;
        return false;
    }
}
