/*
 * Persists JalneLixWordPressWaybillToCompany records through the data access it inherits from
 * ObjectDao, and adds no members of its own.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using PELDEBEX.ServerCluster.Object;

    public class JalneLixWordPressWaybillToCompanyDao : ObjectDao<JalneLixWordPressWaybillToCompany>, IJalneLixWordPressWaybillToCompanyDao
    {
    }
}
