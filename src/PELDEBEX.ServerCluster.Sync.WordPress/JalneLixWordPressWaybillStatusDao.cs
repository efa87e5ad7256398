/*
 * Persists JalneLixWordPressWaybillStatus records through the data access it inherits from
 * ObjectDao, and adds no members of its own.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using PELDEBEX.ServerCluster.Object;

    public class JalneLixWordPressWaybillStatusDao : ObjectDao<JalneLixWordPressWaybillStatus>, IJalneLixWordPressWaybillStatusDao
    {
    }
}
