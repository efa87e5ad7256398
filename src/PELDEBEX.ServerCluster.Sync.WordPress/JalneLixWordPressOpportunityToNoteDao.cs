/*
 * Exposes ObjectDao for JalneLixWordPressOpportunityToNote through its interface, adding no
 * members of its own.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressOpportunityToNoteDao :
        ObjectDao<JalneLixWordPressOpportunityToNote>,
        IJalneLixWordPressOpportunityToNoteDao
    {
    }
}
