/*
 * Data access for JalneLixWordPressTicketStatus records. All of its behaviour comes unchanged from
 * the generic ObjectDao base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressTicketStatusDao : ObjectDao<JalneLixWordPressTicketStatus>, IJalneLixWordPressTicketStatusDao
    {
        public JalneLixWordPressTicketStatusDao()
        {
        }
    }
}
