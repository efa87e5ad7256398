using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Library.Utils
{
    /// <summary>
    /// The type names that old relation rows carry in their left type (UpdateData155 moves the
    /// group and call-history links of calls); like the other upgrade steps' link types, each is
    /// the name of its class.
    /// </summary>
    public static class TypeNames
    {
        public const string Group = "Group";
        public const string CallHistory = "CallHistory";
    }

    /// <summary>
    /// Copies of the rows that an upgrade step writes more than once.
    /// </summary>
    public static class ObjectCloneExtensions
    {
        /// <summary>A deep copy through a JSON round trip.</summary>
        public static T Clone<T>(this T value)
        {
            return JsonUtils.FromJson<T>(JsonUtils.ToJson(value, null), null);
        }
    }
}
