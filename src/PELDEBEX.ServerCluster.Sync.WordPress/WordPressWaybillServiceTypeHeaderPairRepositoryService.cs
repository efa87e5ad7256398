/*
 * Repository for WordPress waybill service type header pairs. All behaviour comes from the generic
 * base, which is given the injected pair DAO through the constructor.
 */
using PELDEBEX.ServerCluster.Core;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillServiceTypeHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressWaybillServiceTypeHeaderPair>, IWordPressWaybillServiceTypeHeaderPairRepositoryService
    {
        public WordPressWaybillServiceTypeHeaderPairRepositoryService(IWordPressWaybillServiceTypeHeaderPairDao wordPressWaybillServiceTypeHeaderPairDao)
            : base(wordPressWaybillServiceTypeHeaderPairDao)
        {
        }
    }
}
