/*
 * Empty data-access class for JalneLixWordPressTaskCustomField records; its whole behaviour comes
 * from the generic ObjectDao base class.
 */
using System.Data.SqlClient;
using PELDEBEX.ServerCluster.Library;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressTaskCustomFieldDao : ObjectDao<JalneLixWordPressTaskCustomField>, IJalneLixWordPressTaskCustomFieldDao
    {
    }
}
