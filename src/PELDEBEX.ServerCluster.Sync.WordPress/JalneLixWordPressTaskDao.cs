using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Object.Stereotype;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Data access for JalneLixWordPressTask with no extra queries.
    /// </summary>
    public class JalneLixWordPressTaskDao : ObjectDao<JalneLixWordPressTask>, IJalneLixWordPressTaskDao
    {
    }
}
