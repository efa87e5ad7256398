/*
 * Specializes the generic sync wrapper for CategoryLong and adds no members.
 */
using PELDEBEX.ServerCluster.Client;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncJalneLixCategory : OutlookSyncJalneLixEntity<CategoryLong>
    {
    }
}
