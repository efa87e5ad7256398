/*
 * Repository for stored pairs linking ticket-to-company headers across the two sides; all
 * behaviour comes from the generic base, which is handed the matching DAO.
 */
#region Packages


#endregion

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTicketToCompanyHeaderPairRepositoryService :
        WordPressEntityHeaderPairRepositoryService<WordPressTicketToCompanyHeaderPair>,
        IWordPressTicketToCompanyHeaderPairRepositoryService
    {
        #region Constructors

        public WordPressTicketToCompanyHeaderPairRepositoryService(IWordPressTicketToCompanyHeaderPairDao
            wordPressTicketToCompanyHeaderPairDao) :
            base(wordPressTicketToCompanyHeaderPairDao)
        {
        }

        #endregion
    }
}
