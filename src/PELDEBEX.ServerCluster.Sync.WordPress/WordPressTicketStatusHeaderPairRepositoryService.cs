/*
 * Repository for stored pairs linking ticket status headers across the two sides; all behaviour
 * comes from the generic base, which is handed the matching DAO.
 */
#region Packages


#endregion

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTicketStatusHeaderPairRepositoryService :
        WordPressEntityHeaderPairRepositoryService<WordPressTicketStatusHeaderPair>,
        IWordPressTicketStatusHeaderPairRepositoryService
    {
        #region Constructors

        public WordPressTicketStatusHeaderPairRepositoryService(IWordPressTicketStatusHeaderPairDao
            wordPressTicketStatusHeaderPairDao) :
            base(wordPressTicketStatusHeaderPairDao)
        {
        }

        #endregion
    }
}
