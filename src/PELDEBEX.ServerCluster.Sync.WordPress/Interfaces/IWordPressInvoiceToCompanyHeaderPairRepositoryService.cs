
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressInvoiceToCompanyHeaderPairRepositoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressInvoiceToCompanyHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressInvoiceToCompanyHeaderPair>
    {
    }
}
