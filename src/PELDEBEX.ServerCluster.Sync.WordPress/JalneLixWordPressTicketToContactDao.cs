/*
 * Data access for JalneLixWordPressTicketToContact records, relying wholly on the inherited
 * ObjectDao behaviour.
 */
#region Packages

using PELDEBEX.ServerCluster.Object;

#endregion

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressTicketToContactDao : ObjectDao<JalneLixWordPressTicketToContact>,
        IJalneLixWordPressTicketToContactDao
    {
    }
}
