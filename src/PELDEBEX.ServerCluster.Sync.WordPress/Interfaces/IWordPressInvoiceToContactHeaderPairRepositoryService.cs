
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressInvoiceToContactHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressInvoiceToContactHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressInvoiceToContactHeaderPair>
    {
    }
}
