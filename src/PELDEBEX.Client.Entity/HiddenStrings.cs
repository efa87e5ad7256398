namespace PELDEBEX.Client.Entity
{
    /// <summary>
    /// The contact-card controls' hidden string table (strings the code reads by number). The table is not part of
    /// the program and its strings are not recovered: each read returns a marker naming the number.
    /// </summary>
    internal static class hCQkKrGGIWU9T7hbLD
    {
        internal static class useOlqLSXTvOT5Hq8x
        {
            internal static string IUFGceSiQo(int id) => "hCQkKrGGIWU9T7hbLD." + id;
        }
    }
}
