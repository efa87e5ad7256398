/*
 * Repository service for WordPress invoice term header pairs. The constructor passes the header
 * pair DAO to the generic base, and the class adds no members of its own.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IWordPressInvoiceTermHeaderPairRepositoryService : IWordPressEntityHeaderPairRepositoryService<WordPressInvoiceTermHeaderPair>
    {
    }

    public class WordPressInvoiceTermHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressInvoiceTermHeaderPair>, IWordPressInvoiceTermHeaderPairRepositoryService
    {
        public WordPressInvoiceTermHeaderPairRepositoryService(IWordPressInvoiceTermHeaderPairDao wordPressInvoiceTermHeaderPairDao) : base(wordPressInvoiceTermHeaderPairDao)
        {
        }
    }
}
