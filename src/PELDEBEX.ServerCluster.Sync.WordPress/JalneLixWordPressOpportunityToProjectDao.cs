/*
 * Exposes ObjectDao for JalneLixWordPressOpportunityToProject through its interface, adding no
 * members of its own.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressOpportunityToProjectDao :
        ObjectDao<JalneLixWordPressOpportunityToProject>,
        IJalneLixWordPressOpportunityToProjectDao
    {
    }
}
