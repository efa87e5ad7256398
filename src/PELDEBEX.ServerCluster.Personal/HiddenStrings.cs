namespace PELDEBEX.ServerCluster.Personal
{
    /// <summary>
    /// The upgrade steps' hidden string table (strings the code reads by number). The table is not part of
    /// the program and its strings are not recovered: each read returns a marker naming the number.
    /// </summary>
    internal static class l2vD8Fitdl8qSVEp19
    {
        internal static class mEqmoE9UxRmX9ogcto
        {
            internal static string qZdWvqGMnV(int id) => "l2vD8Fitdl8qSVEp19." + id;
        }
    }
}
