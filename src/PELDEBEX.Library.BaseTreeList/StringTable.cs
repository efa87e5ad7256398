namespace PELDEBEX.Library.BaseTreeList
{
    /// <summary>
    /// The tree list's hidden string table (strings the code reads by number). The table itself is not part of the
    /// program and its strings are not recovered: Get returns a marker naming the number, so column names and
    /// messages stay distinct.
    /// </summary>
    internal static class StringTable
    {
        public static string Get(int id) => "StringTable." + id;
    }
}
