/*
 * Repository for WordPress waybill package type header pairs. All behaviour comes from the generic
 * base, which receives the injected pair DAO through the constructor.
 */
using PELDEBEX.ServerCluster.Core;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillPackageTypeHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressWaybillPackageTypeHeaderPair>, IWordPressWaybillPackageTypeHeaderPairRepositoryService
    {
        public WordPressWaybillPackageTypeHeaderPairRepositoryService(IWordPressWaybillPackageTypeHeaderPairDao wordPressWaybillPackageTypeHeaderPairDao)
            : base(wordPressWaybillPackageTypeHeaderPairDao)
        {
        }
    }
}
