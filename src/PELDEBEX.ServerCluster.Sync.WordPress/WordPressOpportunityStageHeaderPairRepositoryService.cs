/*
 * Repository for WordPressOpportunityStageHeaderPair records that takes all its behaviour from
 * WordPressEntityHeaderPairRepositoryService; it only hands the injected DAO to that base
 * constructor.
 */
#pragma warning disable CS0612

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityStageHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressOpportunityStageHeaderPair>,
      IWordPressOpportunityStageHeaderPairRepositoryService
    {
    public WordPressOpportunityStageHeaderPairRepositoryService(IWordPressOpportunityStageHeaderPairDao wordPressOpportunityStageHeaderPairDao) : base(wordPressOpportunityStageHeaderPairDao)
    {
    }

  }
}
