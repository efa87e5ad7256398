/*
 * Waybill header pair repository: the generic pair repository bound to the waybill pair DAO, so id
 * lookups and batch updates work on waybill pairs with no extra logic.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressWaybillHeaderPair>, IWordPressWaybillHeaderPairRepositoryService
    {
        public WordPressWaybillHeaderPairRepositoryService(IWordPressWaybillHeaderPairDao wordPressWaybillHeaderPairDao) : base(wordPressWaybillHeaderPairDao)
        {
        }
    }
}
