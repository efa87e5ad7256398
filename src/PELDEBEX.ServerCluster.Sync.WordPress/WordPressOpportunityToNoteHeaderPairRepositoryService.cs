/*
 * Specialises the generic WordPress header pair repository service for opportunity-to-note header
 * pairs. It hands its DAO to the base class and adds no behaviour of its own.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToNoteHeaderPairRepositoryService :
        WordPressEntityHeaderPairRepositoryService<WordPressOpportunityToNoteHeaderPair>,
        IWordPressOpportunityToNoteHeaderPairRepositoryService
    {
        public WordPressOpportunityToNoteHeaderPairRepositoryService(
            IWordPressOpportunityToNoteHeaderPairDao wordPressOpportunityToNoteHeaderPairDao) : base(
            wordPressOpportunityToNoteHeaderPairDao)
        {
        }
    }
}
