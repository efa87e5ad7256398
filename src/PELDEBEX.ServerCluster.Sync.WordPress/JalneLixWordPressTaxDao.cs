using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Plain ObjectDao for JalneLixWordPressTax with no extra queries.
    /// </summary>
    public class JalneLixWordPressTaxDao : ObjectDao<JalneLixWordPressTax>, IJalneLixWordPressTaxDao
    {
        public JalneLixWordPressTaxDao()
        {
        }
    }
}
