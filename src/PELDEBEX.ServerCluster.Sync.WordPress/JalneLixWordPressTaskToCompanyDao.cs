/*
 * Data access for JalneLixWordPressTaskToCompany records, relying entirely on the generic
 * ObjectDao base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressTaskToCompanyDao : ObjectDao<JalneLixWordPressTaskToCompany>, IJalneLixWordPressTaskToCompanyDao
    {
        public JalneLixWordPressTaskToCompanyDao()
        {
        }
    }
}
