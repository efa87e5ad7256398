/*
 * Repository service for task-priority header pairs, whose behaviour comes from
 * WordPressEntityHeaderPairRepositoryService working over the injected
 * IWordPressTaskPriorityHeaderPairDao.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskPriorityHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressTaskPriorityHeaderPair>,
        IWordPressTaskPriorityHeaderPairRepositoryService
    {
        public WordPressTaskPriorityHeaderPairRepositoryService(IWordPressTaskPriorityHeaderPairDao wordPressTaskPriorityHeaderPairDao) : base(wordPressTaskPriorityHeaderPairDao)
        {
        }
    }
}
