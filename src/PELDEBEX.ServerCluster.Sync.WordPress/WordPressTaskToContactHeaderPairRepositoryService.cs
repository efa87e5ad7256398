/*
 * Looks up WordPressTaskToContactHeaderPair mappings. All behaviour comes from
 * WordPressEntityHeaderPairRepositoryService, and the constructor only hands the injected DAO to
 * that base class.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskToContactHeaderPairRepositoryService :
        WordPressEntityHeaderPairRepositoryService<WordPressTaskToContactHeaderPair>,
        IWordPressTaskToContactHeaderPairRepositoryService
    {
        public WordPressTaskToContactHeaderPairRepositoryService(
            IWordPressTaskToContactHeaderPairDao wordPressTaskToContactHeaderPairDao) : base(
            wordPressTaskToContactHeaderPairDao)
        {
        }
    }
}
