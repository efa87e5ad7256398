using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Dao for JalneLixWordPressTicketCategory
    /// Define specific database operations for the JalneLixWordPressTicketCategory class
    /// </summary>
    public class JalneLixWordPressTicketCategoryDao : ObjectDao<JalneLixWordPressTicketCategory>, IJalneLixWordPressTicketCategoryDao
    {
        /// <summary>
        /// Adds no operations of its own; persistence for JalneLixWordPressTicketCategory comes from
        /// ObjectDao.
        /// </summary>
        public JalneLixWordPressTicketCategoryDao()
        {
        }
    }
}
