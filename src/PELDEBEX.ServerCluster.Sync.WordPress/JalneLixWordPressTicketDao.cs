using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Provides methods for accessing the JalneLix WordPress ticket data.
    /// </summary>
    public class JalneLixWordPressTicketDao : ObjectDao<JalneLixWordPressTicket>, IJalneLixWordPressTicketDao
    {
    }
}
