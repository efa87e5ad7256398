/*
 * Data-access object for JalneLixWordPressCompanyCustomField records; its empty body inherits
 * every operation from ObjectDao.
 */
using PELDEBEX.ServerCluster.Sync.WordPress.Interface;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressCompanyCustomFieldDao : ObjectDao<JalneLixWordPressCompanyCustomField>, IJalneLixWordPressCompanyCustomFieldDao
    {

    }
}
