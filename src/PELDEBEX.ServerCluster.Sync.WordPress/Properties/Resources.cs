namespace PELDEBEX.ServerCluster.Sync.WordPress.Properties
{
    /// <summary>
    /// Resources of the WordPress sync: the empty HTML document that a site calendar entry's description is put into
    /// (at its &lt;!--BODY--&gt; mark) before it is stored as the appointment's body.
    /// </summary>
    internal static class Resources
    {
        internal static string RichEditEmpty =>
            "<html><head><meta charset=\"utf-8\"></head><body><!--BODY--></body></html>";
    }
}
