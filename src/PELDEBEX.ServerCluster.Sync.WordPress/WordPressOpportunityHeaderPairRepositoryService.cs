/*
 * Repository service for opportunity header pairs: the generic
 * WordPressEntityHeaderPairRepositoryService does the work, and this class only fixes the pair
 * type and hands the injected opportunity pair DAO to the base constructor.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressOpportunityHeaderPair>, IWordPressOpportunityHeaderPairRepositoryService
    {
        #region Constructors

        public WordPressOpportunityHeaderPairRepositoryService(IWordPressOpportunityHeaderPairDao wordPressOpportunityHeaderPairDao)
            : base(wordPressOpportunityHeaderPairDao)
        {
        }
        #endregion
    }
}
