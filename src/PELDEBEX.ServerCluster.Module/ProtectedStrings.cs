namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The code's protected string table, read by number. The table itself is not among the
    /// sources and is not decoded here: every number gives an empty text.
    /// </summary>
    internal static class ProtectedStrings
    {
        internal static string Get(int id)
        {
            return string.Empty;
        }
    }
}
