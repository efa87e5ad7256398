/*
 * Binds the generic WordPress header pair repository to opportunity custom field pairs; the class
 * adds no members of its own, so every stored-pair operation comes from the base.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Entity service to manipulate WordPress entity header pairs.
    /// </summary>
    public class WordPressOpportunityCustomFieldHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressOpportunityCustomFieldHeaderPair>, IWordPressOpportunityCustomFieldHeaderPairRepositoryService
    {
        /// <summary>
        /// The pair DAO is handed to the base, which keeps the only reference to it.
        /// </summary>
        public WordPressOpportunityCustomFieldHeaderPairRepositoryService(IWordPressOpportunityCustomFieldHeaderPairDao wordPressOpportunityCustomFieldHeaderPairDao) : base(wordPressOpportunityCustomFieldHeaderPairDao)
        {
        }
    }
}
