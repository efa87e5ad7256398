/*
 * Empty data-access class for JalneLixWordPressTaskPriority records, relying wholly on the
 * ObjectDao base class.
 */
using PELDEBEX.ServerCluster.Library;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressTaskPriorityDao : ObjectDao<JalneLixWordPressTaskPriority>, IJalneLixWordPressTaskPriorityDao
    {
    }
}
