/*
 * Header pair repository for opportunity-to-contact links that only passes its DAO to the generic
 * WordPress pair repository base and adds nothing of its own.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToContactHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressOpportunityToContactHeaderPair>, IWordPressOpportunityToContactHeaderPairRepositoryService
    {
        public WordPressOpportunityToContactHeaderPairRepositoryService(IWordPressOpportunityToContactHeaderPairDao wordPressOpportunityToContactHeaderPairDao) : base(wordPressOpportunityToContactHeaderPairDao)
        {
        }
    }
}
