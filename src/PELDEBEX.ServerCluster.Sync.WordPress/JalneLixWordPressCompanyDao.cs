using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Data access for JalneLixWordPressCompany objects through the inherited ObjectDao.
    /// </summary>
    public class JalneLixWordPressCompanyDao : ObjectDao<JalneLixWordPressCompany>, IJalneLixWordPressCompanyDao
    {
        //Intentionally left blank
    }
}
