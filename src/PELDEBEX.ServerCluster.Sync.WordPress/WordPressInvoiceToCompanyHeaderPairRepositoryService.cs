/*
 * Stores and looks up id pairs for invoice-to-company links by handing the supplied DAO to
 * WordPressEntityHeaderPairRepositoryService. All behaviour comes from that base class; only the
 * entity type and the constructor are set here.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressInvoiceToCompanyHeaderPairRepositoryService
        : WordPressEntityHeaderPairRepositoryService<WordPressInvoiceToCompanyHeaderPair>,
            IWordPressInvoiceToCompanyHeaderPairRepositoryService
    {
        #region Constructor

        public WordPressInvoiceToCompanyHeaderPairRepositoryService(
            IWordPressInvoiceToCompanyHeaderPairDao
                wordPressInvoiceToCompanyHeaderPairDao)
            : base(wordPressInvoiceToCompanyHeaderPairDao)
        {
        }

        #endregion
    }
}
