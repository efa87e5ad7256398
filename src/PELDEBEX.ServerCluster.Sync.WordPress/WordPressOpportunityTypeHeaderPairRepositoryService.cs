/*
 * Binds the shared WordPress pair repository to opportunity type pairs, passing the type pair DAO
 * to the base class and adding nothing else.
 */
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityTypeHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressOpportunityTypeHeaderPair>,
        IWordPressOpportunityTypeHeaderPairRepositoryService
    {
        public WordPressOpportunityTypeHeaderPairRepositoryService(
            IWordPressOpportunityTypeHeaderPairDao wordPressOpportunityTypeHeaderPairDao)
            : base(wordPressOpportunityTypeHeaderPairDao)
        {

        }
    }
}
