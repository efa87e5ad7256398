using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The WordPress category Pair Dao
    /// </summary>
    public class JalneLixWordPressCategoryDao : ObjectDao<JalneLixWordPressCategory>, IJalneLixWordPressCategoryDao
    {
    }
}
