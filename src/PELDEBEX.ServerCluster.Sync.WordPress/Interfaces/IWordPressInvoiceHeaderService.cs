namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressInvoiceHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressInvoiceHeaderService : IWordPressEntitySyncHeaderService<WordPressInvoiceSyncHeader>
    {
    }
}
