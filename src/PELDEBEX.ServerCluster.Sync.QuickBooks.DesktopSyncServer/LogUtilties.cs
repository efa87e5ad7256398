using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// Text for log entries that name where they were written.
    /// </summary>
    public static class LogUtilties
    {
        /// <summary>The method as "Namespace.Type.Method".</summary>
        public static string FormatLogStackEntry(MethodBase method)
        {
            return method == null ? string.Empty : $"{method.DeclaringType?.FullName}.{method.Name}";
        }
    }
}
