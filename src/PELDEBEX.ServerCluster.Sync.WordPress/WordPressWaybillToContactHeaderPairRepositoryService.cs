/*
 * Repository service for waybill-to-contact header pairs; all of its logic comes from the generic
 * base, which receives the pair DAO injected here.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillToContactHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressWaybillToContactHeaderPair>, IWordPressWaybillToContactHeaderPairRepositoryService
    {
        public WordPressWaybillToContactHeaderPairRepositoryService(IWordPressWaybillToContactHeaderPairDao wordPressWaybillToContactHeaderPairDao) : base(wordPressWaybillToContactHeaderPairDao)
        {
        }
    }
}
