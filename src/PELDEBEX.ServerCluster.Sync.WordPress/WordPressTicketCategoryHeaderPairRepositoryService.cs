/*
 * Repository for ticket category header pairs. It binds the generic header pair repository base to
 * the category pair Dao and adds nothing else.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTicketCategoryHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressTicketCategoryHeaderPair>, IWordPressTicketCategoryHeaderPairRepositoryService
    {
        public WordPressTicketCategoryHeaderPairRepositoryService(IWordPressTicketCategoryHeaderPairDao wordPressTicketCategoryHeaderPairDao) : base(wordPressTicketCategoryHeaderPairDao)
        {
        }
    }
}
