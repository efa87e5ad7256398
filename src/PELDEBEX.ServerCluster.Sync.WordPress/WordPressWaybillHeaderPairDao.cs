/*
 * Data access for waybill header pairs; all of its behaviour comes from the generic object DAO.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillHeaderPairDao : ObjectDao<WordPressWaybillHeaderPair>, IWordPressWaybillHeaderPairDao
    {
    }
}
