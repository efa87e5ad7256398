/*
 * Header-pair repository for opportunity-to-project links. All of its behaviour comes from the
 * WordPressEntityHeaderPairRepositoryService base, which receives the matching DAO through the
 * constructor.
 */
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToProjectHeaderPairRepositoryService :
        WordPressEntityHeaderPairRepositoryService<WordPressOpportunityToProjectHeaderPair>,
        IWordPressOpportunityToProjectHeaderPairRepositoryService
    {
        public WordPressOpportunityToProjectHeaderPairRepositoryService(IWordPressOpportunityToProjectHeaderPairDao wordPressOpportunityToProjectHeaderPairDao) : base(wordPressOpportunityToProjectHeaderPairDao)
        {
        }
    }
}
