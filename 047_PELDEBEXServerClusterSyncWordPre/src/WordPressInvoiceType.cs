namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// No member has the value 0, so default(WordPressInvoiceType) names neither estimate nor
    /// invoice.
    /// </summary>
    public enum WordPressInvoiceType
    {
        Estimate = 1,

        Invoice = 2
    }
}
