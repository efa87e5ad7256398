/*
 * Binds the contact-to-category link type to the generic object data access.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressContactToCategoryDao : ObjectDao<JalneLixWordPressContactToCategory>, IJalneLixWordPressContactToCategoryDao
    {
    }
}
