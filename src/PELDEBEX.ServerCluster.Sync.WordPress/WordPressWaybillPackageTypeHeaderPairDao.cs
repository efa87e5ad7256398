/*
 * Persistence for WordPressWaybillPackageTypeHeaderPair objects, relying entirely on the generic
 * ObjectDao base.
 */
using PELDEBEX.ServerCluster.Infrastructure;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillPackageTypeHeaderPairDao : ObjectDao<WordPressWaybillPackageTypeHeaderPair>, IWordPressWaybillPackageTypeHeaderPairDao
    {
    }
}
