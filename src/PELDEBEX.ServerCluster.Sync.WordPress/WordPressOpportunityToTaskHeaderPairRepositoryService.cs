/*
 * Binds the shared WordPress pair repository to link id pairs, passing the link pair DAO to the
 * base class and adding no lookups or rules of its own.
 */
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToTaskHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressOpportunityToTaskHeaderPair>,
        IWordPressOpportunityToTaskHeaderPairRepositoryService
    {
        public WordPressOpportunityToTaskHeaderPairRepositoryService(
            IWordPressOpportunityToTaskHeaderPairDao wordPressOpportunityToTaskHeaderPairDao)
            : base(wordPressOpportunityToTaskHeaderPairDao)
        {

        }
    }
}
