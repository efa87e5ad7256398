namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// None (0), the default, names neither estimate nor invoice.
    /// </summary>
    public enum WordPressInvoiceType
    {
        Estimate = 1,

        Invoice = 2,

        None = 0
    }
}
