using PELDEBEX.ServerCluster.Object;
namespace PELDEBEX.ServerCluster.Sync.WordPress {
    /// <summary>
    /// Implementation of a data access object for <code>WordPressUser</code> type.
    /// </summary>
    public class JalneLixWordPressUserDao : ObjectDao<JalneLixWordPressUser>, IJalneLixWordPressUserDao {
    }
}
